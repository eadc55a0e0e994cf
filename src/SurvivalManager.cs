using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Survival mode's manager: adds the points of each enemy destroyed to the score, shows it, and at
/// game over keeps it as "HighScore" when it beats the stored one. MenuManager reports "HighScore"
/// to the leaderboard.
/// </summary>
public class SurvivalManager : MonoBehaviour
{
    public Text scoreText;
    public GameObject gameOverPanel;
    int score;

    void Start()
    {
        scoreText.text = score.ToString();
    }

    public void GrabPoints(int points)
    {
        score += points;
        scoreText.text = score.ToString();
    }

    public void GameOver()
    {
        gameOverPanel.SetActive(true);
        if (score > PlayerPrefs.GetInt("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore", score);
        }
    }
}
