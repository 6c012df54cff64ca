using UnityEngine;

/// <summary>
/// Loads scene "1" as soon as this object is enabled.
/// </summary>
public class gotoGame : MonoBehaviour {

    // Use this for initialization
    void Start () {
    }

    void OnEnable() {
        Application.LoadLevel("1");
    }
    
    // Update is called once per frame
    void Update () {
	
	}
}
