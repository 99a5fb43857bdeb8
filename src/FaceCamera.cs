using UnityEngine;

public class FaceCamera : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns this object toward the main camera every frame so its label stays readable as the
        // grid rotates.
        transform.LookAt(Camera.main.transform);
    }
}
