/*
 * Runs one lightning bolt as a small state machine in rayStep. At 0 it sweeps a ray across
 * downward angles, on the ground layer only. Once it hits ground, each frame draws a jagged
 * segment toward that ground object and can clone this object. Within 5 units it draws a last
 * segment, drops objPizza, and sets -1. After 16 more frames it restores the scene light and
 * destroys itself. A search that fails for more than 20 frames destroys the bolt.
 */
using UnityEngine;

public class electronAI : MonoBehaviour {
    public GameObject objPizza;
    private LayerMask groundlayer;

    // Use this for initialization
    void Awake () {
        // NameToLayer returns a layer index, which the raycast turns into a mask with 1 <<
        // groundlayer.
        groundlayer = LayerMask.NameToLayer("ground");
        rTime = UnityEngine.Random.Range(2f, 4f);
    }
    

    float rTime;
    float rX;
    float rY;
    float rRadius;
    float targetDistance = 0;
    Vector2 dir;


    int rayStep = 0;
    Vector2 rayPosition;
    Vector2 rayPositionNew;
    Vector2 rayPositionTarget;

    int destroyCounter;
    int targetTries;

    GameObject objScoreKeeper;
    GameObject playa;
    
    // Update is called once per frame
    void Update () {

        // Destroy takes effect at the end of the frame, so the rest of this Update still runs.
        if (targetTries > 20) {
            Destroy(this.gameObject);
        }
        
        if (rayStep == 0) {
            targetTries++;
            rayPosition = transform.position;
            // Keeps the sweep within 2 to 4 radians. With sine as x and cosine as y, that spans
            // (0.91, -0.42) through (0, -1) at π to (-0.76, -0.65), all pointing downward.
            if (rTime > 4)
            {
                rTime = 2;
            }
            rRadius = 1;
            rX = Mathf.Sin(rTime);
            rY = Mathf.Cos(rTime);
            rTime += 0.1f;
            dir = new Vector2(rX * rRadius, rY * rRadius);
            // The ray reaches any distance and sees only the ground layer.
            RaycastHit2D hit = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y) + new Vector2(rX * 3, rY * 3), dir, Mathf.Infinity, 1 << groundlayer);
            if (hit.collider != null) {
                if (hit.collider.tag == "ground") {
                    rayStep = 1;
                    // The target is the ground object's transform position, not the point where
                    // the ray struck.
                    rayPositionTarget = hit.collider.transform.position;
                }
            }

            // This distance is only used once rayStep turns positive, and that happens in the same
            // frame the target is set.
            targetDistance = Vector2.Distance(rayPosition, rayPositionTarget); 

        }


        if (rayStep > 0) {
            targetTries = 0;
            // Light intensity grows with the step count: 0.5 at step 3 and 1 at step 6.
            GameObject.Find("lightObj").GetComponent<Light>().intensity = rayStep / 6f;

            if (targetDistance > 5) {

                // Integer values 2 and 3 pass, so each step has a 2 in 4 chance to clone this
                // object at the current bolt point.
                if (UnityEngine.Random.Range(0, 4) > 1) {
                    Instantiate(gameObject, new Vector3(rayPosition.x, rayPosition.y, 0), Quaternion.identity);
                }
                rayStep = rayStep + 1;
                // The next point is random inside the box between the current point and the
                // target, so each step usually, though not always, closes in.
                rayPositionNew = new Vector2( Random.Range(rayPosition.x, rayPositionTarget.x), Random.Range(rayPosition.y, rayPositionTarget.y) );
                for (int j = -5; j < 5; j++) {
                    GLDebug.DrawLine(new Vector3(rayPosition.x,
                                      rayPosition.y,
                                      0),
                     new Vector3(rayPositionNew.x + (j * 0.007f),
                                rayPositionNew.y + (j * 0.007f),
                                0),
                     Color.yellow,
                     Random.Range(0.1f, 0.3f), false);
                }
                rayPosition = rayPositionNew;
                targetDistance = Vector2.Distance(rayPosition, rayPositionTarget);
            } else {


                rayPositionNew = rayPositionTarget;
                for (int j = -5; j < 5; j++) {
                    GLDebug.DrawLine(new Vector3(rayPosition.x,
                      rayPosition.y,
                      0),
     new Vector3(rayPositionNew.x + (j * 0.007f),
                rayPositionNew.y + (j * 0.007f),
                0),
     Color.yellow,
     Random.Range(0.1f, 0.3f), false);
                }

                Instantiate(objPizza, new Vector3(rayPositionNew.x, rayPositionNew.y + 1,7), Quaternion.identity);
                // At -1 both the search and the drawing blocks are skipped, leaving only the
                // countdown below.
                rayStep = -1;

            }
        }


        if (rayStep == -1)
        {
            destroyCounter++;
            // The bolt lasts 16 frames at -1, then resets the light to 0.42 and removes itself.
            if (destroyCounter > 15) {
                GameObject.Find("lightObj").GetComponent<Light>().intensity = .42f;
                Destroy(gameObject);
            }
        }

    }
}
