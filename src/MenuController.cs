/*
 * Pauses and resumes play by toggling pauseJieMian and Time.timeScale, and loads build-index scene
 * 1 or 0 after resetting timeScale to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour
{
    public GameObject pauseJieMian;
    public void GamePause()
    {
        // Pausing is skipped once the game is over.
        if (GameManager.Instance.isOver == false)
        {
            pauseJieMian.SetActive(true);
            Time.timeScale = 0;
        }
    }
    public void GameContinue()
    {
        Time.timeScale = 1;
        pauseJieMian.SetActive(false);
    }
    public void ToEmotionCenter()
    {
        Application.OpenURL("https://creator.example/space");
    }
    public void PlayAgain()
    {
        // Time.timeScale is global and survives scene loads, so without this reset the reloaded
        // scene would start frozen.
        Time.timeScale = 1;
        SceneManager.LoadScene(1);
    }
    public void BackToMenu()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
    }
}
