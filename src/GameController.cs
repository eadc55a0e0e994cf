using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level 1's manager, and the base of the other level managers: counts the enemies destroyed, shows
/// the count, and shows the game-over panel when the player ship is lost.
/// </summary>
public class GameController : MonoBehaviour
{
    public Text destroyedText;
    public GameObject gameOverPanel;
    int destroyed;

    void Start()
    {
        destroyedText.text = destroyed.ToString();
    }

    public void WeakEnemyIsDestroyed(int oneDown)
    {
        destroyed += oneDown;
        destroyedText.text = destroyed.ToString();
    }

    public void MedEnIsDestroyed(int oneDown)
    {
        WeakEnemyIsDestroyed(oneDown);
    }

    public void TitanEnIsDestroyed(int oneDown)
    {
        WeakEnemyIsDestroyed(oneDown);
    }

    /// <summary>
    /// The panel's buttons restart the level (RestartGame) or go back to the menu (LoadMainMenu).
    /// </summary>
    public void GameOver()
    {
        gameOverPanel.SetActive(true);
    }
}
