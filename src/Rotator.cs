/*
 * Spins the Rigidbody while the mouse drags it: OnMouseDrag sets the flag, Update clears it on
 * left-button release, and FixedUpdate applies torque.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
    [SerializeField]
    private float rotationSpeed = 300f;
    private bool dragging;
    private Rigidbody rb;

    void Start() {
        rb = GetComponent<Rigidbody>();
    }

    void OnMouseDrag() {
        dragging = true;
    }

    void Update() {
        if (Input.GetMouseButtonUp(0)) {
            dragging = false;
        }
    }

    void FixedUpdate() {
        if (dragging) {
            float h = Input.GetAxis("Mouse X") * rotationSpeed * Time.fixedDeltaTime;
            float v = Input.GetAxis("Mouse Y") * rotationSpeed * Time.fixedDeltaTime;
            // Rightward mouse motion turns the body about the down axis, and upward motion about
            // the right axis.
            rb.AddTorque(Vector3.down * h);
            rb.AddTorque(Vector3.right * v);
        }
    }
}
