using UnityEngine.SceneManagement;
using UnityEngine;

public class LoadingScene : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        // Loading starts 0.2 s after Start, so this scene is on screen before build index 3 loads.
        Invoke("LoadSceneAsyncNew", 0.2f);
    }

    void LoadSceneAsyncNew()
    {
        SceneManager.LoadSceneAsync(3);
    }
}
