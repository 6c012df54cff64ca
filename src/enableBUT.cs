using UnityEngine;

/// <summary>
/// Main menu: when already signed in, swaps the login button for the high-score button.
/// </summary>
public class enableBUT : MonoBehaviour {
    public GameObject objButtonlogin;
    public GameObject objButtonHighscores;

	// Use this for initialization
	void Start () {
        if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated()) {
            objButtonlogin.SetActive(false);
            objButtonHighscores.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update () {
	
	}
	
}
