using UnityEngine;

public class ObjectRotate : MonoBehaviour {

    // Update is called once per frame
    void Update () {
        // Turns 2500 degrees per second around the world up axis, whatever the object's own tilt.
        transform.Rotate(Vector3.up * Time.deltaTime*2500,Space.World);
    }
}
