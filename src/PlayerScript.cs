/*
 * Runs the player. Update turns touch presses into queued taps, shortens jumps on release, and
 * ticks the storm and laser timers. FixedUpdate checks for ground, spends queued taps as a jump or
 * one mid-air second jump, and sets pauseTime once the player falls below groundLine, which
 * freezes every MoveScript object. Pickups that touch the player, or pizzas hit by the laser, are
 * destroyed, add to Counter and pass it to scoreText.bonus. Saved totals of jumps, pizzas and
 * drinks are checked against achievement thresholds.
 */
using UnityEngine;

using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class PlayerScript : MonoBehaviour {
public GameObject objPizzaPoints;
public GameObject objDrinkPoints;
public GameObject objScoreKeeper;
public GameObject lightningAIo;
private bool grounded;
public Transform groundCheck;
public Transform JILLIONAIRE;
public LayerMask whatIsGround;
private Vector2 movement = new Vector2 (0, 0);
	/// <summary>
	/// Touches begun since the last physics step; FixedUpdate reads it and then resets it to zero.
	/// </summary>
	float jumpDown=0f;
	/// <summary>
	/// 0 on the ground, 1 after the first jump, 2 after the mid-air jump; a second jump needs
	/// exactly 1.
	/// </summary>
	int jumping=0;
	public int Counter=0;
	public int startRainAll=0;
	float rY = 0f;
	float rTime = 0f;
	
	/// <summary>
	/// Set to 60 by a laser pickup and reduced by 10 per second, so the laser runs for about 6
	/// seconds.
	/// </summary>
	float laserPowerup=0f;
	/// <summary>
	/// Set to 1 while grounded and reduced by 10 per second in the air, so a jump is still allowed
	/// for about 0.1 s after leaving an edge.
	/// </summary>
	float graceTime=0;
	public bool pauseTime=false;
	// The spawner places no ground lower than y = -7, so below this the player has fallen into a gap.
	float groundLine = -9f;
	public int[] itemArray;
	public int itemCount=0;
	/// <summary>
	/// Storm countdown: a lightning pickup sets it to 100 and Update lowers it by 10 per second
	/// while it is above -20. Starting at -60 leaves it idle.
	/// </summary>
	public float isStorm=-60f;
private Vector2 speed = new Vector2 (6, 30);
public float speedX = 6;
	float groundRadius = .37f;
	Vector2 dir = new Vector2 (1f, 1f);
	float rX=1;
	float rRadius=1;

	GameObject rainSound;
	public GameObject objDebris;
	// Use this for initialization
	void Start () {
			// Create the three saved totals on first run; the achievement checks read them back.
			if (!PlayerPrefs.HasKey ("totalJumps")) {
				PlayerPrefs.SetInt ("totalJumps", 0);
			}
			if (!PlayerPrefs.HasKey ("pizzaTotal")) {
				PlayerPrefs.SetInt ("pizzaTotal", 0);
			}
			
			if (!PlayerPrefs.HasKey ("drinkTotal")) {
				PlayerPrefs.SetInt ("drinkTotal", 0);
			}
			rainSound = GameObject.Find ("rainSoundFX");
			itemCount=0;
			itemArray = new int[999999];
			itemCount=0;
			// Fills the first ten slots with item code 1, since Random.Range(1, 1) returns 1.
			// Pickups then append from index 10.
			while(itemCount<10){
				itemArray[itemCount] = Random.Range(1, 1);
				itemCount++;
			}
	}
	void OnCollisionEnter2D(Collision2D coll){
		
		if (coll.gameObject.tag == "ground") {
			// A landing from the air above y = -4 throws a random number of debris pieces, spread
			// within ±1 in x. Each gets a random gravity scale from 0 to 3 and a random spin.
			if(!grounded){
				if(transform.position.y > -4f){
					for(int i=0;i<Random.Range(10,25);i++){
					GameObject debris = Instantiate (objDebris, new Vector3 (transform.position.x + (Random.value * 2 - 1), transform.position.y-2.1f, 9), Quaternion.identity);
			
					debris.gameObject.GetComponent<Rigidbody2D>().gravityScale = (Random.value * 3);
					debris.gameObject.transform.Rotate(0, 0, Random.value * 360);
					}
				}
			}
		}
		
		// Item codes recorded per pickup: pizza 1, drink 2, raino 3, lasero 4, lightningo 5.
		if (coll.gameObject.tag == "raino") {
			Destroy(coll.gameObject);
			Counter = Counter + 5;
			objScoreKeeper.GetComponent<scoreText>().bonus = Counter;
			startRainAll=7;
			itemArray[itemCount] = 3;
			itemCount++;
		}
		
		if (coll.gameObject.tag == "lasero") {
			Destroy(coll.gameObject);
			Counter = Counter + 5;
			objScoreKeeper.GetComponent<scoreText>().bonus = Counter;
			laserPowerup=60;
			itemArray[itemCount] = 4;
			itemCount++;
		}

		if(coll.gameObject.tag == "lightningo"){
			Destroy (coll.gameObject);
			Counter = Counter + 50;
			objScoreKeeper.GetComponent<scoreText>().bonus = Counter;
			isStorm = 100f;
			itemArray[itemCount] = 5;
			itemCount++;
		}
		
		if (coll.gameObject.tag == "pizza") {


			Destroy (coll.gameObject);
			Counter++;
			objScoreKeeper.GetComponent<scoreText>().bonus = Counter;
			// A pizza adds 0.04 to jump speed and a drink removes 1.6, so 40 pizzas balance one
			// drink.
			speedX += .04f;
			
			Instantiate (objPizzaPoints, this.transform.position, Quaternion.identity);
			itemArray[itemCount] = 1;
			itemCount++;
			
			PlayerPrefs.SetInt ("pizzaTotal", PlayerPrefs.GetInt ("pizzaTotal") + 1);
			CheckPizzaSoda(PlayerPrefs.GetInt ("pizzaTotal"), true);
			
		}
		
		
		
		if (coll.gameObject.tag == "drink") {
			Destroy (coll.gameObject);
			Counter = Counter + 3;
			objScoreKeeper.GetComponent<scoreText>().bonus = Counter;
			speedX -= 1.6f;
			Instantiate (objDrinkPoints, this.transform.position, Quaternion.identity);
			itemArray[itemCount] = 2;
			itemCount++;
			
			PlayerPrefs.SetInt ("drinkTotal", PlayerPrefs.GetInt ("drinkTotal") + 1);
			CheckPizzaSoda(PlayerPrefs.GetInt ("drinkTotal"), false);
		}
		if (coll.gameObject.tag == "clouds") {
			coll.gameObject.GetComponent<cloudAI>().startRainFor=3;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
			//controls:
			
			if (Input.touchCount >= 1) {
		
				// A tap's start queues a jump. Its release halves horizontal speed and, while
				// rising, vertical speed too, which cuts the jump short.
				for (int i=0;i<Input.touchCount;i++) {
					Touch touch = Input.GetTouch (i);
					if (touch.phase == TouchPhase.Began) {
						jumpDown ++;
					} else if (touch.phase == TouchPhase.Ended) {
						if (GetComponent<Rigidbody2D>().velocity.y > 0) {
							GetComponent<Rigidbody2D>().velocity = new Vector2 (GetComponent<Rigidbody2D>().velocity.x / 2, GetComponent<Rigidbody2D>().velocity.y / 2);
						} else {
							GetComponent<Rigidbody2D>().velocity = new Vector2 (GetComponent<Rigidbody2D>().velocity.x / 2, GetComponent<Rigidbody2D>().velocity.y);
						}
					}
				}
			}
			
		
		if (isStorm >-20f) {
			// The rain sound starts only when isStorm is exactly 100, which is the frame right
			// after the pickup, before any countdown.
			if(isStorm == 100){
				if(!rainSound.GetComponent<AudioSource>().isPlaying){
					rainSound.GetComponent<AudioSource>().Play();
				}
			}
			
			// Near the end of the countdown the rain stops and the light goes back to 0.72; from
			// 100 this takes about 11.8 seconds.
			if(isStorm < -18f){
			rainSound.GetComponent<AudioSource>().Stop();
			GameObject.Find("lightObj").GetComponent<Light>().intensity = .72f;
			}
			isStorm -= 10 * Time.deltaTime;
		}
		if (laserPowerup >0) {
			
			// Random beam colour: one channel random, one full and one zero. For example, index 1
			// with secondary true gives G = value, B = 1 and R = 0.
			Color rCol = new Color(0, 0, 0);
			bool secondary = (Random.value > 0.5f);
			
			float value = Random.value;
			int index = Random.Range(0, 3);
			rCol[index] = value;
			rCol[(index + (secondary ? 1 : 2)) % 3] = 1;
			rCol[(index + (secondary ? 2 : 1)) % 3] = 0;
			
			
			
			laserPowerup -= 10 * Time.deltaTime;
			
			// The ray starts 3 units from the player along (sin, cos) of rTime and points outward.
			// rTime advances 0.2 rad per frame, so the beam sweeps a full circle in about 31
			// frames.
			rRadius=1;
			rX = Mathf.Sin(rTime);
			rY = Mathf.Cos(rTime);
			rTime += .2f;
			dir = new Vector2 (rX*rRadius, rY*rRadius);
			
			
			RaycastHit2D hit = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y)+new Vector2(rX*3, rY*3), dir);
	if (hit.collider != null) {
			if(hit.collider.name != "JILLIONAIRE_0") {

				// A pizza hit by the laser scores and counts exactly as one picked up by touch.
				if(hit.collider.tag == "pizza") {
					for(int i=-10;i<10;i++){
						GLDebug.DrawLine(new Vector3 (transform.position.x,transform.position.y, 0), new Vector3 (hit.collider.transform.position.x+(i*.007f), hit.collider.transform.position.y+(i*.007f), hit.collider.transform.position.z), rCol, Random.Range(.05f, .3f), false);
					}
					Instantiate (objPizzaPoints, hit.collider.transform.position, Quaternion.identity);
					Destroy (hit.collider.gameObject);
							Counter++;
							objScoreKeeper.GetComponent<scoreText>().bonus = Counter;
							speedX += .04f;
							
							PlayerPrefs.SetInt ("pizzaTotal", PlayerPrefs.GetInt ("pizzaTotal") + 1);
							CheckPizzaSoda(PlayerPrefs.GetInt ("pizzaTotal"), true);
						}
				}
			}
		}
	
	}
		
		
		/// <summary>
		/// Progress is reported only when Play Games is signed in, and the result is only logged.
		/// </summary>
		void CollectAchievement(string achievementID, double progress){
			if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated ()) {
				Social.ReportProgress (achievementID, progress, (bool success) => {
               if (success) {
                   Debug.Log ("achievment");
               } else {
                    Debug.Log("failed to achievment");
               }	});
			}
		}
		
		/// <summary>
		/// The thresholds are exact matches, so each achievement is reported once, when the total
		/// is raised by one onto that value.
		/// </summary>
		void CheckPizzaSoda(int total, bool isPizza){
			if(isPizza){
				if(total==1000){
					CollectAchievement ("YOUR_ACHIEVEMENT_ID_1", 100);
				}
				
				if(total==10000){
					CollectAchievement ("YOUR_ACHIEVEMENT_ID_2", 100);
				}
			}else{
				if(total==100){
					CollectAchievement ("YOUR_ACHIEVEMENT_ID_3", 100);
				}
				
				if(total==1000){
					CollectAchievement ("YOUR_ACHIEVEMENT_ID_4", 100);
				}
			}
			}
			
			void CheckJumps(int total){
				if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated ()) {

				if(total==100){
					CollectAchievement ("YOUR_ACHIEVEMENT_ID_5", 100);
				}

				if(total==1000){
					CollectAchievement ("YOUR_ACHIEVEMENT_ID_6", 100);
				}
				
				if(total==10000){
					CollectAchievement ("YOUR_ACHIEVEMENT_ID_7", 100);
				}

				if(total==100000){
					CollectAchievement ("YOUR_ACHIEVEMENT_ID_8", 100);
				}

				if(total==1000000){
					CollectAchievement ("YOUR_ACHIEVEMENT_ID_9", 100);
				}
				
				}
				}
	void FixedUpdate()
	{

		// pauseTime is set here and never cleared in this class.
		if (transform.position.y < groundLine) {
			pauseTime = true;
		}
		grounded = Physics2D.OverlapCircle (groundCheck.position, groundRadius, whatIsGround);
			if (grounded) {
				graceTime = 1;
			} else {
				graceTime -= 10*Time.deltaTime;
			}
		if (grounded) {

			gameObject.GetComponent<AudioSource> ().Stop ();
			// On the ground, speed above 1 loses 0.5 each step.
			if (GetComponent<Rigidbody2D>().velocity.x > 1) {
				GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x-.5f, GetComponent<Rigidbody2D>().velocity.y);
			}
			jumping = 0;
		}
		// The first jump needs the ground or grace time; it sets velocity to (speedX, 30) and
		// counts toward totalJumps.
		if ((grounded || graceTime > 0) && jumpDown>0) {
			GetComponent<Rigidbody2D>().velocity = new Vector2( speedX, speed.y);
			gameObject.GetComponent<AudioSource> ().Play ();
			PlayerPrefs.SetInt ("totalJumps", PlayerPrefs.GetInt ("totalJumps") + 1);
			
			jumping=1;
			
			
			CheckJumps(PlayerPrefs.GetInt ("totalJumps"));
		}else if (jumpDown>0 && jumping == 1) {
			GetComponent<Rigidbody2D>().velocity = new Vector2( speedX, speed.y);
			gameObject.GetComponent<AudioSource> ().Play ();
	
			PlayerPrefs.SetInt ("totalJumps", PlayerPrefs.GetInt ("totalJumps") + 1);
			
			jumping=2;
			
			CheckJumps(PlayerPrefs.GetInt ("totalJumps"));
		}
		// Taps are spent in the step they are made: one that cannot jump now is dropped, not kept
		// for the landing.
		jumpDown=0;
	}
}
