using UnityEngine;

/// <summary>
/// Spins around world up at 20 degrees/s, scaled by frame time.
/// </summary>
public class rotate3d : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        spd = 20;
    }
    float spd;
    // Update is called once per frame
    void Update()
    {
        transform.Rotate(Vector3.up * Time.deltaTime * spd, Space.World);
    }
}
