using UnityEngine;

/// <summary>
/// Item that moves left at 15 units/s from the moment it spawns.
/// </summary>
public class drinkScript : MonoBehaviour {

    // Use this for initialization
    void Start () {
        GetComponent<Rigidbody2D>().velocity = new Vector2(-15, 0);
    }
	
	// Update is called once per frame
	void FixedUpdate () {
        
    }
}
