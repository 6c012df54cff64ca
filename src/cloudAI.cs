/*
 * Lets a cloud answer rain and storm signals kept on the player's PlayerScript. Each frame it
 * takes one pending request from startRainAll into startRainFor and copies isStorm into storm. A
 * pending request gives one burst of rain and fast-falling objPizza copies, then clears. While the
 * storm lasts, rain and lightning appear at random each frame.
 */
using UnityEngine;

public class cloudAI : MonoBehaviour {
    public int startRainFor;
    public GameObject objRain;
    public GameObject objPlaya;
    public GameObject objPizza;
    public GameObject objElectrons;

    private float rainSpace;
    private float rainPosX;
    private float rainPosY1;
    private float rainPosY2;
    private float rainPeriod;
    private float rainRand;
    private int storm = 1;
    private float rainLen = 0.2f;

	// Use this for initialization
	void Start () {
        float rainRand = Random.Range(0f, 1f);
    }

    // Update is called once per frame
    void Update () {
        //Check for start rain call
        if (objPlaya.GetComponent<PlayerScript>().startRainAll > 0) {
            // Decrementing the shared counter means one cloud's Update consumes each request.
            objPlaya.GetComponent<PlayerScript>().startRainAll--;
            startRainFor++;
        }

        //Is there a storm?
        if (objPlaya.GetComponent<PlayerScript>().isStorm > 0) {
            storm = 1;
        } else {
            storm = 0;
        }

        //Rain run, short rain
        if (startRainFor > 0) {
            // The bound is drawn again from 1 to 3 on each test, so the loop runs one to three
            // times.
            for(int i = 0; i < Random.Range(1,4); i++) {
            // The offset is within ±1.5 in x and ±0.5 in y of the cloud.
            Vector3 objectPos = new Vector3(transform.position.x + (Random.Range(0f, 3f) - 1.5f), transform.position.y + (Random.Range(0f, 1f) - .5f), transform.position.z);
                Instantiate(objRain, objectPos, Quaternion.identity);
                objectPos = new Vector3(transform.position.x + (Random.Range(0f, 3f) - 1.5f), transform.position.y + (Random.Range(0f, 1f) - .5f), 7);
                GameObject cloudElement = Instantiate(objPizza, objectPos, Quaternion.identity);
                // A gravity scale of 10 makes these copies drop much faster than the default of 1.
                cloudElement.gameObject.GetComponent<Rigidbody2D>().gravityScale = 10;
            }
            startRainFor = 0;
        }

        //Rain run
        if (storm == 1)
        {
            //rain
            if (Random.Range(0, 60) < 2)
            {
                Vector3 objectPos = new Vector3(transform.position.x + (Random.Range(0f, 3f) - 1.5f), transform.position.y + (Random.Range(0f, 1f) - .5f), transform.position.z);
                Instantiate(objRain, objectPos, Quaternion.identity);
            }
            //lightning
            if (Random.Range(0, 425) < 2)
            {
                Instantiate(objElectrons, new Vector3(transform.position.x - Random.Range(1f, 2f), transform.position.y - .5f, transform.position.z), Quaternion.identity);
            }

        }
        
    }
}
