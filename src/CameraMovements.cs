/*
 * Slides the camera along x with the arrow keys at LerpSpeed units per second, keeping the y and z
 * read in Awake.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class CameraMovements : MonoBehaviour {
    private Transform _transform;
    public Vector3 NewPosition;
    public Vector3 FinalPosition;
    [Range(0, 25)] public float LerpSpeed = 1f;

    private void Awake()
    {
        _transform = GetComponent<Transform>();
        NewPosition = _transform.position;
        FinalPosition = NewPosition;
    }

    private void LateUpdate()
    {
        if (Input.GetKey(KeyCode.RightArrow))
        {
            NewPosition.x += Time.deltaTime * LerpSpeed;
        }

        if (Input.GetKey(KeyCode.LeftArrow))
        {
            NewPosition.x -= Time.deltaTime * LerpSpeed;
        }

        // Only x is copied, so FinalPosition keeps its Awake y and z even if NewPosition's are
        // edited.
        FinalPosition.x = NewPosition.x;
        _transform.position = FinalPosition;
    }
}
