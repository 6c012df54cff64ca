/*
 * Sweeps a ray through a 2.7 radian arc that starts from the object's own z rotation, looking for
 * the object tagged Player. When the ray finds it, the object turns to face along the ray and
 * records the player's position. A first touch that lands on the object's 3D Collider destroys it.
 * The blue debug ray shows the current sweep direction each frame. The rayStep branches draw
 * jagged lines toward the target and count frames at -1.
 */
using UnityEngine;

public class rocketAI : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Converts the z rotation from degrees to radians to give the sweep's starting angle.
        rTime = (transform.eulerAngles.z) * Mathf.Deg2Rad;
    }

    float rTime;
    float rTimeInput;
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

    // Update is called once per frame
    void Update () {
        // Only the first touch is tested, using a main-camera ray against this object's 3D
        // Collider.
        if (Input.touchCount >= 1)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
            RaycastHit hit;
            if (GetComponent<Collider>().Raycast(ray, out hit, 1000.0F))
            {
                Destroy(this.gameObject);
            }
        }



        // The sweep's base is read again every frame, so turning toward the player moves the arc
        // with the object.
        rTimeInput = (transform.eulerAngles.z) * Mathf.Deg2Rad;

        if (rayStep == 0) {
            targetTries++;
            rayPosition = transform.position;
            rTime += 0.07f;
            // With a base of 0, the sweep steps 0.07 radians from 0 to 2.7 over about 39 frames,
            // then jumps back to the base.
            if (rTime > rTimeInput + 2.7f) {
                rTime = rTimeInput + 0;
            }
            // Past 2.5π (about 7.85), the angle is reduced modulo 2π and offset by the base.
            if (rTime > 2.5 * Mathf.PI) {


                rTime = rTimeInput + rTime % (2 * Mathf.PI);
            }

            rRadius = 1;
            // Cosine feeds x and sine feeds y, so angle 0 points along +x and a growing angle
            // turns counterclockwise.
            rX = Mathf.Cos(rTime);
            rY = Mathf.Sin(rTime);
            
            dir = new Vector2(rX * rRadius, rY * rRadius);
            RaycastHit2D hit = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y) + new Vector2(rX * 3, rY * 3), dir);
            GLDebug.DrawRay(new Vector3(transform.position.x, transform.position.y, 0), dir * 2, Color.blue, 0.0f, false);
            
            if (hit.collider != null) {
                if (hit.collider.tag == "Player") {
                    // Unlike the blue ray, this green ray stays visible for 2 seconds after the
                    // player is found.
                    GLDebug.DrawRay(new Vector3(transform.position.x, transform.position.y, 0), dir * 2, Color.green, 2f, false);
                    // Subtracting 90 degrees turns the object's local up axis, not its right axis,
                    // along the ray.
                    transform.eulerAngles = new Vector3(0, 0, rTime * Mathf.Rad2Deg - 90);
                    rayPositionTarget = hit.collider.transform.position;
                }
            }
            targetDistance = Vector2.Distance(rayPosition, rayPositionTarget);

        }


        if (rayStep > 0) {
            targetTries = 0;

            if (targetDistance > 5) {

                if (UnityEngine.Random.Range(0, 4) > 1) {
                }
                rayStep = rayStep + 1;
                // As in the search state, each point is drawn from the box between the current
                // point and the target until it comes within 5 units.
                rayPositionNew = new Vector2(Random.Range(rayPosition.x, rayPositionTarget.x), Random.Range(rayPosition.y, rayPositionTarget.y));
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

            }
        }


        // Counts frames spent at -1.
        if (rayStep == -1) {
            destroyCounter++;
        }
    }
}
