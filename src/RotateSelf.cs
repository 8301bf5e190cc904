using UnityEngine;

public class RotateSelf : MonoBehaviour
{
    public int speed;
    // Update is called once per frame
    void Update()
    {
        // Speed is degrees per second about the Z axis; deltaTime keeps it frame-rate independent.
        transform.Rotate(Vector3.forward, speed * Time.deltaTime);
    }
}
