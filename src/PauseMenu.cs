/*
 * Toggles pause on the Pause action, which is ignored once the gameOver panel is active; pausing
 * sets timeScale to 0 and shows pauseMenu, resuming restores 1 and hides it, and both play the
 * click clip.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class PauseMenu : MonoBehaviour
{
    public bool isPaused;
    private InputAction _pauseAction;
    public GameObject pauseMenu;
    public GameObject gameOver;
    public AudioClip clip;

    void Start()
    {
        _pauseAction = InputSystem.actions.FindAction("Pause");
    }
    
    void Update()
    {
        if (_pauseAction.WasPressedThisFrame() && !gameOver.activeSelf)
        {
            // PauseGame and ResumeGame also set isPaused themselves, so the flag stays consistent
            // when they are called from elsewhere.
            isPaused = !isPaused;

            if (isPaused)
                PauseGame();
            else
                ResumeGame();
        }
        
    }
    
    public void PauseGame()
    {
        isPaused = true;
        Time.timeScale = 0;
        pauseMenu.SetActive(true);
        PersistentAudio.instance.PlaySound(clip);
    }

    public void ResumeGame()
    {
        isPaused = false;
        Time.timeScale = 1;
        pauseMenu.SetActive(false);
        PersistentAudio.instance.PlaySound(clip);
    }
    
}
