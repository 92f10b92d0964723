using UnityEngine;

public class RotateLoaderIcon : MonoBehaviour {

    // Update is called once per frame
    void Update()
    {
        // Turns 200 degrees per second whatever the frame rate.
        transform.Rotate(-Vector3.forward * Time.deltaTime * 200);
    }
}
