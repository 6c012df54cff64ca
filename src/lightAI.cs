using UnityEngine;

/// <summary>
/// Resets this light to white every 16 frames, undoing any color set elsewhere.
/// </summary>
public class lightAI : MonoBehaviour {
    int count;
    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
        count++;
        if (count > 15) {
            gameObject.GetComponent<Light>().color = Color.white;
            count = 0;
        }
    }
}
