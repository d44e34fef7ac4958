/*
 * Shows the high score that LogicScript.GameOver saves in PlayerPrefs, reading 0 when nothing has
 * been saved yet.
 */
using TMPro;
using UnityEngine;

public class HighScore : MonoBehaviour
{
    public TMP_Text highScoreText;
    int highScore;
    
    void Start()
    {
        UpdateHighScore();
    }
    
    public void UpdateHighScore()
    {
        highScore = PlayerPrefs.GetInt("HighScore", 0);
        highScoreText.text = "High Score: " + highScore.ToString();
    }
}
