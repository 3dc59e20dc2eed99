/*
 * Handles menu buttons; each plays a click sound, and scene changes run 0.3 seconds later through
 * Invoke. Map buttons take the map name from their own object name and save it as "nowMap" before
 * loading scene 2. The new-game path also sets that map's Boss key to 0. Other buttons toggle the
 * record panel, go back to scene 0 or open an external page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MapSelect : MonoBehaviour
{
    public GameObject recordObj;
    private bool recordActive;
    private bool isSelect = true;
    public AudioSource clickSource;
    // Start is called before the first frame update
    void Awake()
    {
        recordActive = false;
        // Starts hidden so the flag and the panel's visibility match before ShowRecord toggles
        // them.
        recordObj.SetActive(false);
    }
    public void Selected()
    {
        ClickVoice();
        Invoke("InvokeSelected",0.3f);
    }
    void InvokeSelected()
    {
        if (isSelect)
        {
            string mapName = gameObject.name;
            // Keeps the text before "Select": "ForestSelect" saves "Forest". A name without
            // "Select" makes IndexOf return -1, and Substring then throws.
            string nowMapName= mapName.Substring(0, mapName.IndexOf("Select"));
            print("nowMap"+nowMapName);
            PlayerPrefs.SetString("nowMap", nowMapName);

            SceneManager.LoadScene(2);
        }
        
    }
    public void NewGameSelected() 
    {
        ClickVoice();
        Invoke("InvokeNewGameSelected", 0.3f);
    }
    void InvokeNewGameSelected()
    {
        if (isSelect)
        {
            string mapName = gameObject.name;
            string nowMapName = mapName.Substring(0, mapName.IndexOf("Select"));
            print("nowMap" + nowMapName);
            PlayerPrefs.SetString("nowMap", nowMapName);
            // Writes 0 under the map name plus "Boss", such as "ForestBoss".
            PlayerPrefs.SetInt(nowMapName+"Boss", 0);
            SceneManager.LoadScene(2);
        }
    }
    public void ReturnStart()
    {
        ClickVoice();
        Invoke("InvokeReturnStart", 0.3f);
      
    }
    void InvokeReturnStart()
    {
        SceneManager.LoadScene(0);
    }

    public void ToEmotionCenter()
    {
        ClickVoice();
        Application.OpenURL("https://space.bilibili.com/1000000000");
    }

    public void ShowRecord()
    {
        ClickVoice();
        if (recordActive)
        {
            recordActive = false;
            recordObj.SetActive(false);
        }
        else
        {
            recordActive = true;
            recordObj.SetActive(true);
        }
    }

    public void CloseRecord()
    {
        ClickVoice();
        recordActive = false;
        recordObj.SetActive(false);
    }

    void ClickVoice()
    {
        clickSource.Play();
    }
}
