using UnityEngine;
//相机控制类
[ExecuteInEditMode]
public class PixelPerfectCamera : MonoBehaviour
{
    /// <summary>
    /// orthographicSize is half the screen height in world units: 640 px at 32 pixels per unit and
    /// scale 1 gives 10. OnValidate only reruns this when an inspector value changes.
    /// </summary>
    public float PixelPerUnit = 32f;
    public float PixelScale = 1;


    private Camera _camera;

    private void Awake()
    {
        _camera = GetComponent<Camera>();
    }

    //Unity方法
    private void OnValidate()
    {
        // In the editor this can run before Awake.
        _camera = GetComponent<Camera>();
        //计算单位像素点
        _camera.orthographicSize = (Screen.height / (PixelPerUnit * PixelScale)) * 0.5f;
    }
}
