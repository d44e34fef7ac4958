/*
 * Menu button handlers that play the click clip on PersistentAudio, which survives scene loads,
 * then start the Game scene or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Logic : MonoBehaviour
{
    public AudioClip clip;
    public void StartGame()
    {
        PersistentAudio.instance.PlaySound(clip);
        SceneManager.LoadScene("Game");
        
    }

    public void QuitGame()
    {
        PersistentAudio.instance.PlaySound(clip);
        Application.Quit();
    }
}
