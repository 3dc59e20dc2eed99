/*
 * Button handlers for the pause panel and the end screens. Pausing sets Time.timeScale to 0 and
 * shows the panel, and every other exit restores it to 1; each handler first plays the click
 * sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
    public GameObject pauseJieMian;
    public AudioSource clickSource;

    /// <summary>
    /// 游戏暂停
    /// </summary>
    public void GamePause()
    {
        // Pausing is refused once GameManager has ended the game.
        if (!GameManager.Instance.isGameOver)
        {
            ClickVoice();
            pauseJieMian.SetActive(true);
            Time.timeScale = 0;
        }
        
    }

    /// <summary>
    /// 继续游戏
    /// </summary>
    public void GameContinue()
    {
        ClickVoice();
        Time.timeScale = 1;
        pauseJieMian.SetActive(false);
    }

    /// <summary>
    /// 打开情绪中心
    /// </summary>
    public void ToEmotionCenter()
    {
        ClickVoice();
        Application.OpenURL("https://emotion-center.example/");
    }


    /// <summary>
    /// 再玩一次
    /// </summary>
    public void PlayAgain()
    {
        ClickVoice();
        // timeScale is global and survives a scene load, so it is reset before LoadScene; 3 and 1
        // are build indices.
        Time.timeScale = 1;
        SceneManager.LoadScene(3);
    }

    /// <summary>
    /// 回到主菜单
    /// </summary>
    public void BackToMenu()
    {
        ClickVoice();
        Time.timeScale = 1;
        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// 点击音效
    /// </summary>
    private void ClickVoice()
    {
        clickSource.Play();
    }
}
