/*
 * Moves the object along world z by scroll input times scrollSpeed, leaving it untouched when
 * input is zero.
 */
using UnityEngine;

public class ScrollZoom : MonoBehaviour
{
    public float scrollSpeed = 10f;

    void Update() {
       float h = Input.GetAxis("Mouse ScrollWheel");
       if (h != 0) {
           Vector3 v = transform.position;
           v.z += h * scrollSpeed;
           transform.position = v;
       }
    }
}
