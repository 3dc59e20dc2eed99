/*
 * Gives its object a public method that destroys that object.
 */
using UnityEngine;

public class DeadBoom : MonoBehaviour
{
    public void DestorySelf()
    {
        Destroy(gameObject);
    }
}
