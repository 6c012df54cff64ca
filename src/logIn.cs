using UnityEngine;

/// <summary>
/// Splash scene that activates Play Games, tries sign-in after a 1.5-3 s delay, then loads the
/// scene named "1".
/// </summary>
public class logIn : MonoBehaviour {

    /// <summary>
    /// 0 = waiting, 1 = signed in, 2 = sign-in failed; OnGUI picks the message from this.
    /// </summary>
    int authd;

	// Use this for initialization
	void Start () {
        authd = 0;
        // Activate the Google Play Games platform
        GooglePlayGames.PlayGamesPlatform.Activate();

            float theTime = Random.RandomRange(1.5f, 3f);
            //call checkAUTH
            Invoke("checkAUTH", theTime);

	}

    void checkAUTH() {
        // authenticate user: 
        Social.localUser.Authenticate((bool success) => {
            // handle success or failure
            if (success) {
                authd = 1;
                // Failure waits 7 s instead of 3 so the longer failure message can be read before
                // the game continues.
                Invoke("gotoGame", 3f); //goto game after this time
            } else {
                authd = 2;
                Invoke("gotoGame", 7f); //goto game after this time
            }
        });

    }
    void gotoGame() { 
        Application.LoadLevel("1");
    }

    void OnGUI() {
        if (authd == 0) {
            GUI.TextField(new Rect(Screen.width / 3, Screen.height / 3, Screen.width / 2, Screen.height / 2), "LOADING..", 1024, "Label");
        }
        if (authd == 1) {
            GUI.TextField(new Rect(Screen.width / 3, Screen.height / 3, Screen.width / 2, Screen.height / 2), "Google account successfully linked :)", 1024, "Label");

        }
        else if (authd == 2) {
            GUI.TextField(new Rect(Screen.width / 4, Screen.height / 4, Screen.width / .9f, Screen.height / .9f), "Failed to link to a google account :( \n continuing to game anyway", 1024, "Label");
        }
    }


    // Update is called once per frame
    void Update () {
	
	}

}
