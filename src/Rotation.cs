using UnityEngine;

public class Rotation : MonoBehaviour {

	// Update is called once per frame
    void Update()
    {
        // Spins 50 degrees per second about its own up axis.
        transform.Rotate(Vector3.up * Time.deltaTime * 50);
    }
}
