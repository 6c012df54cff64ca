using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class scoreText : MonoBehaviour
{

	public GameObject Player;
	private float countDistance;
	private int myScore = 10000;
	private int currentHighScore;
	public int bonus;
	public int pizzaCombo;
	private int wid = 64;
	// the number images written in an array
	public Texture2D[] myArray;		
	public Texture2D[] scoreTex;
	private int myInt;
	private int achievementPointCount;
	
	void OnGUI () {
		wid=32;
		// start text
		GUI.DrawTexture (new Rect (8, 75, 72, 16), scoreTex[0]);
		// Score is travelled distance over 100, rounded, plus 3 per bonus. For example,
		// countDistance 12345 and bonus 4 give 123 + 12 = 135.
		myScore = (int)(Mathf.Round(countDistance/100)+(bonus*3));
		// convert score to string
		var ss = myScore.ToString();
		// convert string to individual numbers
		for(var i = 0; i < ss.Length; i++) {
			// Subtracting 48, the code of '0', turns each digit character into 0..9. So myArray
			// must hold the ten digit images in order 0 to 9.
			myInt = ss[i];
			myInt-=48;
			// Current score digits are 64 pixels wide. Digit i is drawn at x = i*64 + 15, so the
			// third digit sits at 143.
			wid=64;
			// done assign number images to the string of numbers
			GUI.DrawTexture (new Rect (((i)*wid) + 15, 100, wid, wid), myArray[myInt]);
		}



		
		//high score!
		GUI.DrawTexture (new Rect (0, 175, 136, 16), scoreTex[1]);
		myScore = currentHighScore;
		// convert score to string
		ss = myScore.ToString();
		// convert string to individual numbers
		for(var i = 0; i < ss.Length; i++) {
			myInt = ss[i];
			myInt-=48;
			// Best score digits are drawn smaller, at 24 pixels wide.
			wid=24;
			// done assign number images to the string of numbers
			GUI.DrawTexture (new Rect (((i)*wid) + 15, 200, wid, wid), myArray[myInt]);
		}
	}

	void Start()
	{

	} // start()



	/// <summary>
	/// Called every physics step. It always writes lastscore and returns the larger of the stored
	/// best and myscore. On the first run there is no stored key, so it stores 0 and returns 0.
	/// </summary>
	private int SetHighscore(int myscore)
	{
		//set high score if we beat it this game. return high score.
		var key = "highscore";
		var returnScore = 0;
		var high = 0;
		// store current score into lastscore so we can refer back to it
		PlayerPrefs.SetInt ("lastscore", myscore);
		// check if we have a high score in the past
		if (PlayerPrefs.HasKey (key)) {	   		
			// get the high score
			high = PlayerPrefs.GetInt(key);
	 		// check if high score is greater than my score
			if (high < myscore) {
				// if the score is greater than high score replace with the new score
				PlayerPrefs.SetInt (key, myscore);
				// update high score variable to be returned
				high = myscore;
				//update current score also
				returnScore = myscore;
				// save all data
				PlayerPrefs.Save();
			}
			// set return score to the new high score
			returnScore = high;
			// return the score;
			return returnScore;
		} else {
			// save the key with 0 value
			PlayerPrefs.SetInt(key, 0);
			// return the score;
			return returnScore;

		}
	}	
	

	void CollectAchievement(string achievementID, double progress)
	{
		// Progress is only reported while signed in. 100 marks the achievement as complete.
		if (PlayGamesPlatform.Instance.IsAuthenticated()){

			Social.ReportProgress(achievementID, progress, (bool success) => {
				if (success) {

					Debug.Log("achievment");

				} else {

					Debug.Log("failed to achievment");

				}
			});
		}
	} // collect achievement
	
	void CheckPoints(int score)
	{

		// The counter walks the milestones in order, and each one fires once per object. Because
		// each check sees the counter the previous one just raised, one call can unlock several
		// milestones. For example, 3500 unlocks 1000, 2000 and 3000.
		if (score>999 && achievementPointCount==0)
		{
			CollectAchievement("ACHIEVEMENT_ID_1000", 100.0f);
			achievementPointCount++;
		}
		if (score>1999 && achievementPointCount==1)
		{
			CollectAchievement("ACHIEVEMENT_ID_2000", 100.0f);
			achievementPointCount++;
		}
		if (score>2999 && achievementPointCount==2)
		{
			CollectAchievement("ACHIEVEMENT_ID_3000", 100.0f);
			achievementPointCount++;
		}
		if (score>4999 && achievementPointCount==3)
		{
			CollectAchievement("ACHIEVEMENT_ID_5000", 100.0f);
			achievementPointCount++;
		}
		if (score>9999 && achievementPointCount==4)
		{
			CollectAchievement("ACHIEVEMENT_ID_10000", 100.0f);
			achievementPointCount++;
		}
		
	}
	
	

	void FixedUpdate()
	{
	
		if (!Player.gameObject.GetComponent<PlayerScript>().pauseTime) 
		{
			// Adds velocity.x + 10 per physics step, so distance grows even when standing still.
			countDistance=countDistance + (Player.gameObject.GetComponent<Rigidbody2D>().velocity.x + 10);
		}
			// The best score and milestones are checked even while paused.
			currentHighScore = SetHighscore((int)Mathf.Round(countDistance/100)+(bonus*3));

			CheckPoints(PlayerPrefs.GetInt("lastscore"));
		
	}


}
