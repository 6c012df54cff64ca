/*
 * Gives a spawned object a fixed Rigidbody2D velocity, chosen once in Start from its tag with some
 * random spread. Each physics step applies that velocity, or zero while the player's pauseTime is
 * set.
 */
using UnityEngine;

public class MoveScript : MonoBehaviour {

	GameObject Player;
	public static Vector2 speed = new Vector2(10, 10);
	public static Vector2 direction = new Vector2(-1, 0);
	/// <summary>
	/// Default velocity for untagged movers: speed (10,10) times direction (-1,0) gives (-10, 0).
	/// </summary>
	Vector2 movement = new Vector2 (speed.x * direction.x, speed.y * direction.y);
	
	// Use this for initialization
	void Start () {
		Player = GameObject.Find ("JILLIONAIRE_0");
		if (this.gameObject.tag == "clouds") {
			movement = new Vector2(speed.x * direction.x - Random.Range(0, 5), 0);
		}
		if (this.gameObject.tag == "drink") {
			movement = new Vector2(-13 - Random.Range(0, 3), 2 + Random.Range(0, 4));
		}
		if (this.gameObject.tag == "raindrops") {
			movement = new Vector2(-10, -14 - Random.Range(0, 4));
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void FixedUpdate () {
	
		if(Player.gameObject.GetComponent<PlayerScript>().pauseTime==false){ 
				GetComponent<Rigidbody2D>().velocity = movement;
		}else{
				GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
		
		
		}
	}
	
}
