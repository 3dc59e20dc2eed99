/*
 * Handles the start-menu buttons, each of which plays the click sound first. Starting the game
 * loads scene index 1 after 0.3 s, so the click is heard before the scene changes. The record
 * buttons show or hide helpObj, and helpActive tracks its state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class StartController : MonoBehaviour
{

    /// <summary>
    /// Mirrors helpObj's active state; it stays accurate only while these methods are the ones
    /// toggling helpObj.
    /// </summary>
    bool helpActive;
    public GameObject helpObj;


    public AudioSource clickSource;
    // Start is called before the first frame update
    void Start()
    {

    }

    public void GoInGame()
    {
        ClickVoice();
        // The delay lets the click sound start before LoadScene replaces the scene.
        Invoke("InvokeGoInGame",0.3f);
        
    }

    void InvokeGoInGame()
    {
        SceneManager.LoadScene(1);
    }
    public void GoOutGame()
    {
        ClickVoice();
        OnExitGame();
        
    }
    public void OnExitGame()
    {
        // Application.Quit has no effect when running inside the Unity Editor.
        Application.Quit();
    }

    public void ShowRecord()
    {
        ClickVoice();
        if (helpActive)
        {
            helpActive = false;
            helpObj.SetActive(false);
        }
        else
        {
            helpActive = true;
            helpObj.SetActive(true);
        }
    }
    public void CloseRecord()
    {
        ClickVoice();
        helpActive = false;
        helpObj.SetActive(false);
    }

    void ClickVoice()
    {
        clickSource.Play();
    }

    public void AudioPlay(AudioClip clip)
    {
        AudioSource.PlayClipAtPoint(clip, transform.position);
    }
}
