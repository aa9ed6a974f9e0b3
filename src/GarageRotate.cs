using UnityEngine;

/// <summary>
/// Spins the object in place around the vertical axis at 80 degrees per second.
/// </summary>
public class GarageRotate : MonoBehaviour
{
    /// <summary>
    /// Start is called on the frame when a script is enabled just before
    /// any of the Update methods are called the first time.
    /// </summary>
    void Start()
    {
        
    }

    /// <summary>
    /// Update is called every frame, if the MonoBehaviour is enabled.
    /// </summary>
    void Update()
    {
        // Scaled by Time.deltaTime, so the speed does not depend on frame rate, and it stops when
        // Time.timeScale is 0.
        transform.RotateAround(transform.position, Vector3.down, 80* Time.deltaTime);
    }
}
