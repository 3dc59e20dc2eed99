/*
 * On Awake, instantiates the Resources prefab named by the saved "nowMap" preference.
 */
using UnityEngine;

public class LoadGame : MonoBehaviour
{
    private void Awake()
    {
        Instantiate(Resources.Load(PlayerPrefs.GetString("nowMap")));
        print("加载场景："+ PlayerPrefs.GetString("nowMap"));
    }
}
