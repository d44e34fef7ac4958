/*
 * Single audio object that survives scene loads: before the first scene it is instantiated from
 * the AudioManager prefab in Resources if none exists, and Awake destroys any later copy so
 * instance stays the first one.
 */
using UnityEngine;

public class PersistentAudio : MonoBehaviour
{
    public static PersistentAudio instance;
    public AudioSource audioSource;

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }

        instance = this;
        DontDestroyOnLoad(gameObject);
    }
    
    
    public void PlaySound(AudioClip clip)
    {
        // A null clip is skipped, so a caller with no clip assigned plays nothing.
        if (clip != null)
            audioSource.PlayOneShot(clip);
    }
    
    
    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
    static void EnsureAudioManagerExists()
    {
        if (instance == null)
        {
            PersistentAudio prefab = Resources.Load<PersistentAudio>("AudioManager");
            if (prefab != null)
            {
                Instantiate(prefab);
            }
            else
            {
                Debug.LogError("AudioManager prefab not found in Resources folder!");
            }
        }
    }
    
}
