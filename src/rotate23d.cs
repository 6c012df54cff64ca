using UnityEngine;

/// <summary>
/// Spins on local x and world y at 150 degrees/s, scaled by frame time so speed is frame-rate
/// independent.
/// </summary>
public class rotate23d : MonoBehaviour {

    // Use this for initialization
    void Start () {
        spd = 150;
    }
    float spd;
    // Update is called once per frame
    void Update () {
        transform.Rotate(Vector3.right * Time.deltaTime * spd);
        transform.Rotate(Vector3.up * Time.deltaTime * spd, Space.World);
    }
}
