/*
 * Plays the end-of-run sequence while the player's pauseTime is set. It stops the player and drops
 * objItem[0] copies at random x offsets until about half of itemCount have fallen, with occasional
 * lightning. After that it schedules reloadGame once, 2 seconds later. That method reports
 * lastscore to the leaderboard when signed in, shows the leaderboard if that score is at least
 * highscore, and then loads the menu.
 */
using UnityEngine;

public class endGame : MonoBehaviour
{
    public GameObject[] objItem;
    GameObject Player;
    int counter1;
    int item;
    bool reloading;

    public GameObject objPizzaPoints; //star
    public GameObject objElectrons;

    void Start()
    {
        // Starting at -1 makes the first increment read itemArray[0].
        counter1 = -1;
        Player = GameObject.Find("JILLIONAIRE_0");
    }

    void reloadGame() {
        if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated()) {
            // The callback runs when the report finishes. Both success and failure end in
            // gotoMenu.
            Social.ReportScore(PlayerPrefs.GetInt("lastscore"), "LEADERBOARD_ID", (bool success) => {
                // handle success or failure
                if (success)
                {
                    if (PlayerPrefs.GetInt("lastscore") >= PlayerPrefs.GetInt("highscore"))
                    {
                        GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID");
                    }
                    gotoMenu();
                }
                else { gotoMenu(); }
            });
        }
        else {
            gotoMenu();
        }

    }
    private void gotoMenu() {
        Application.LoadLevel("menu");
    }

    void Update()
    {
        if (Player.gameObject.GetComponent<PlayerScript>().pauseTime)
        {
            
            Player.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            // With itemCount 7, counter1 values -1 through 2 pass (products -2, 0, 2, 4 < 6). That
            // gives four drops before 3 × 2 = 6 stops the loop.
            if (counter1 * 2 < Player.gameObject.GetComponent<PlayerScript>().itemCount - 1)
            {
                if (Random.Range(0, 2) == 1)
                {
                    counter1++;
                    item = Player.gameObject.GetComponent<PlayerScript>().itemArray[counter1] - 1;
                    // The x offset is an integer from -5 to 4 around this object, and the stronger
                    // gravity below makes the drop fall quickly.
                    GameObject NewObj = Instantiate(objItem[0], new Vector3(transform.position.x + Random.Range(0, 10) - 5, transform.position.y, 7), Quaternion.identity);
                    NewObj.GetComponent<Rigidbody2D>().gravityScale = 5;
                }
                // A 1 in 35 chance per frame of lightning during the drops.
                if (Random.Range(0, 35) == 1)
                {
                    Instantiate(objElectrons, new Vector3(transform.position.x + Random.Range(0, 10) - 5, transform.position.y - 1, 7), Quaternion.identity);
                }
            }
            else if (!reloading)
            {
                // Queued once: Update keeps running until the menu loads.
                reloading = true;
                Invoke("reloadGame", 2);
            }
        }


    }
}
