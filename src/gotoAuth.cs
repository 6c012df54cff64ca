using UnityEngine;

/// <summary>
/// Sends signed-in players to scene "1" and others to the "auth" sign-in scene as soon as this is
/// enabled.
/// </summary>
public class gotoAuth : MonoBehaviour {

    // Use this for initialization
    void Start () {
    }

    void OnEnable() {
        if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated()) {
            Application.LoadLevel("1");
        } else { 
            Application.LoadLevel("auth");
        }
    }


    // Update is called once per frame
    void Update () {
	
	}
}
