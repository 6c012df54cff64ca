/*
 * Draws the last score and the high score from PlayerPrefs as rows of digit textures. Each
 * character code minus 48, the code of '0', indexes myArray, so myArray needs ten textures in
 * digit order. Nothing is drawn until a lastscore key exists.
 */
using UnityEngine;

public class lastScoreDisplay : MonoBehaviour {

    public Texture2D[] myArray;
    public Texture2D[] scoreTex;
    int myInt;
    int myScore = 10000;
    int wid = 64;

    void OnGUI() {

        bool keyExists = PlayerPrefs.HasKey("lastscore");
        if (keyExists) {
            wid = 12;
            GUI.DrawTexture(new Rect((0 * wid) + 8, 115, 72, 16), scoreTex[0]);
            myScore = PlayerPrefs.GetInt("lastscore");

            string myStr = myScore.ToString();
            for (int i = 0; i < myStr.Length; i++) {
                myInt = myStr[i];
                // For example, 305 gives '3', code 51, minus 48, which is 3.
                myInt = myInt - 48;
                wid = 24;
                // Digits are 24 pixels wide starting at x = 15, so the third digit sits at x = 63.
                GUI.DrawTexture(new Rect((i * wid) + 15, 140, wid, wid), myArray[myInt]);
            }

            GUI.DrawTexture(new Rect((0), 175, 136, 16), scoreTex[1]);
            // GetInt returns 0 here if no highscore key has been saved.
            myScore = PlayerPrefs.GetInt("highscore");

            myStr = myScore.ToString();
            for (int j = 0; j < myStr.Length; j++) {
                myInt = myStr[j];
                myInt = myInt - 48;
                wid = 24;
                GUI.DrawTexture(new Rect((j * wid) + 15, 200, wid, wid), myArray[myInt]);
            }
        }
    }
}
