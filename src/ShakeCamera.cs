using UnityEngine;

/// <summary>
/// Shakes the camera it sits on each time it is enabled, then takes its offset back off and disables
/// itself. It only adds an offset after the camera's other moves of the frame, so following goes on.
/// </summary>
public class ShakeCamera : MonoBehaviour
{
    public static ShakeCamera shakeCamera;
    public float shakeTime = 0.3f;
    public float shakeRange = 0.2f;
    private float timer;
    private Vector3 offset = Vector3.zero;

    void Awake()
    {
        shakeCamera = this;
        timer = shakeTime;
    }

    void LateUpdate()
    {
        transform.position -= offset;
        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            timer = shakeTime;
            offset = Vector3.zero;
            enabled = false;
            return;
        }
        offset = new Vector3(Random.Range(-shakeRange, shakeRange), Random.Range(-shakeRange, shakeRange), 0f);
        transform.position += offset;
    }
}
