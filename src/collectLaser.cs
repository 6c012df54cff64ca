/*
 * Sweeps a ray around this object while the player's pauseTime is set and collects any object
 * tagged pizza it hits. A hit draws a bundle of colored lines to the target, spawns objPizzaPoints
 * there, destroys the target and raises scoreText.bonus. When the game is not paused, Counter is
 * resynced to bonus. Start must find a scene object named JILLIONAIRE_0 carrying PlayerScript,
 * because Update reads it every frame.
 */
using UnityEngine;

public class collectLaser : MonoBehaviour
{


    public GameObject objPizzaPoints; //star
    public GameObject objElectrons;
    public GameObject objScoreKeeper;

    void Start()
    {
        counter1 = -1;
        // Counter starts as a snapshot of the shared bonus and is incremented alongside it on each
        // hit.
        Counter = objScoreKeeper.GetComponent<scoreText>().bonus;
        Player = GameObject.Find("JILLIONAIRE_0");
    }
    float rX = 1f;
    float rY;
    float rTime;
    float rRadius = 1f;
    Vector2 dir = new Vector2(1, 1);
    float laserPowerup;
    int Counter;
    void Update()
    {

        if (Player.gameObject.GetComponent<PlayerScript>().pauseTime)
        {
            // Builds a bright random color: one channel random, one at 1, one at 0, the order
            // chosen by index and secondary.
            Color c = new Color(0, 0, 0);
            bool secondary = Random.value > 0.5f;
            float value = Random.value;
            int index = Random.Range(0, 3);
            c[(index)] = value;
            // For example, index 1 with secondary true sets channel 1 to value, channel 2 to 1 and
            // channel 0 to 0.
            c[(index + (secondary ? 1 : 2)) % 3] = 1;
            c[(index + (secondary ? 2 : 1)) % 3] = 0f;

            laserPowerup -= 10 * Time.deltaTime;
            rRadius = 1;

            // Sine feeds x and cosine feeds y, so angle 0 points up and a growing angle turns
            // clockwise, reaching right at π/2.
            rX = Mathf.Sin(rTime);
            rY = Mathf.Cos(rTime);

            // At 0.2 radians per frame, a full turn takes about 31 frames.
            rTime += 0.2f;

            dir = new Vector2(rX * rRadius, rY * rRadius);
            // The ray starts 3 units out along the sweep direction and has no length limit.
            RaycastHit2D hit = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y) + new Vector2(rX * 3, rY * 3), dir);

            if (hit.collider != null)
            {
                if (hit.collider.tag == "pizza")
                {

                    // Twenty lines whose end points are shifted by 0.007 steps across ±0.07 draw
                    // one thick beam.
                    for (int j2 = -10; j2 < 10; j2++)
                    {
                        GLDebug.DrawLine(new Vector3(transform.position.x,
                        transform.position.y,
                        0),
                         new Vector3(hit.collider.transform.position.x + (j2 * 0.007f),
                        hit.collider.transform.position.y + (j2 * 0.007f),
                        hit.collider.transform.position.z),
                         c,
                        Random.Range(0.05f, 0.3f), false);
                    }
                    // Points are spawned before the pizza is destroyed, while its position can
                    // still be read.
                    Instantiate(objPizzaPoints, hit.collider.transform.position, Quaternion.identity);
                    Destroy(hit.collider.gameObject);

                    Counter++;
                    objScoreKeeper.GetComponent<scoreText>().bonus++;

                }
            }

        }
        else
        {
            Counter = objScoreKeeper.GetComponent<scoreText>().bonus;
        }
    }


    GameObject Player;
    int counter1;
    int item;
}
