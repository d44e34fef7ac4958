/*
 * Keeps the run's score: addScore counts points until the gameOver panel is active, GameOver plays
 * the death sound, saves a new best and shows the panel, and the buttons reload this scene or the
 * menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class LogicScript : MonoBehaviour
{
    public int playerScore;
    public TMP_Text scoreText;
    public AudioSource score;
    public GameObject gameOver;
    public AudioClip clip;
    public AudioSource death;
    
    public void addScore(int scoreToAdd)
    {
        if (gameOver.activeSelf == false)
        {
            playerScore = playerScore + scoreToAdd;
            scoreText.text = playerScore.ToString();
            score.Play();
        }
    }
    
    public void RestartGame()
    {
        PersistentAudio.instance.PlaySound(clip);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);  
    }
    
    public void GameOver()
    {
        death.Play();
        int highScore = PlayerPrefs.GetInt("HighScore", 0);
        // The comparison is strict, so an equal score is not rewritten; with a saved best of 5, a
        // score of 7 saves 7.
        if (highScore < playerScore)
        {
            PlayerPrefs.SetInt("HighScore", playerScore);
            PlayerPrefs.Save();
        }
        gameOver.SetActive(true);
    }
    
    public void BackToMenu()
    {
        PersistentAudio.instance.PlaySound(clip);
        // Time.timeScale is global and PauseMenu may have left it at 0, so it is reset before the
        // menu loads.
        Time.timeScale = 1;
        SceneManager.LoadScene("Main Menu");   
    }
}
