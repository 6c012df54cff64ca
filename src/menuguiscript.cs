/*
 * Checks each frame for new touches and the Jump button without acting on either.
 */
using UnityEngine;

public class menuguiscript : MonoBehaviour {


	void Update () {
        for (int i = 0; i < Input.touchCount; ++i)

            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
            }
        
        if (Input.GetButtonDown("Jump"))
        {
        }
    }
}
