/*
 * Builds the level ahead of the player by placing a ground prefab at this object's position,
 * sometimes with a tree or rock on it and items above it. FixedUpdate adds the player's horizontal
 * velocity plus 10 to two counters on each physics step while the game is not paused. When the
 * short counter passes a threshold, Spawn runs and the counter restarts from a random value. The
 * running total never resets, so it raises the difficulty: it allows higher ramps and more item
 * types, and it changes the spacing rule.
 */
using UnityEngine;

public class SpawnScript : MonoBehaviour {

    public GameObject[] objGround;
    public GameObject[] objItem;
    public GameObject objTree;
    public GameObject objRock;
    public GameObject Player;

    public float spawnMin;
    public float spawnMax;
    /// <summary>
    /// Ground index chosen by the last Spawn. Past a total of 80000 it also widens the gap before
    /// the next spawn: index 2 gives a threshold of 290 + 580 = 870.
    /// </summary>
    private int groundNum = 2;
    private float xMod;
    private float yMod;
    private float yMod2;
    private float countDistance = 0;
    private float countDistanceTotal = 0;

    // Use this for initialization
    void Start () {
        Spawn();
    }
    
    // Update is called once per frame
    void FixedUpdate () {
        if (!Player.gameObject.GetComponent<PlayerScript>().pauseTime) {
            // The +10 keeps the counters moving at zero velocity, so a standing player still gets
            // a spawn about every 65 physics steps (650 / 10).
            countDistance += Player.gameObject.GetComponent<Rigidbody2D>().velocity.x + 10;
            countDistanceTotal += Player.gameObject.GetComponent<Rigidbody2D>().velocity.x + 10;
            if (countDistanceTotal < 80000) {
                if (countDistance > 650) {
                    // The integer Range gives 0 to 119, so the next spawn needs between 531 and
                    // 650 more units, which varies the spacing.
                    countDistance = Random.Range(0, 120);
                    Spawn();
                }
            } else {
                if (countDistance > 290+ (290*groundNum)) {
                    countDistance = Random.Range(0, 80 + (80 * groundNum));
                    Spawn();
                }
            }
        }
    }
    
    void Spawn () {

        // The integer Range excludes its upper bound, so the index runs from 0 to Length - 1. Each
        // reroll applies only while the index is 0 and the total is below its limit. Below 50000
        // there can be four rerolls, so index 0, which never gets a tree or rock, is rarer early
        // on.
        groundNum = Random.Range(0, objGround.Length);
        if (groundNum == 0 && countDistanceTotal < 50000) {
            groundNum = Random.Range(0, objGround.Length);
        }
        if (groundNum == 0 && countDistanceTotal < 70000) {
            groundNum = Random.Range(0, objGround.Length);
        }
        if (groundNum == 0 && countDistanceTotal < 90000) {
            groundNum = Random.Range(0, objGround.Length);
        }
        if (groundNum == 0 && countDistanceTotal < 120000) {
            groundNum = Random.Range(0, objGround.Length);
        }

        //keep y level the same
        yMod = 0;
        //ramp up?
        if (Random.Range(0, 9) > 4 && countDistanceTotal > 10000) {
            // Range(0, 9) yields 0 to 8, so values above 4 give a 4 in 9 chance of a 2.3 step up.
            // The next check can override it with 4.1 at a 1 in 9 chance.
            yMod = 2.3f;
        }
        if (Random.Range(0, 9) > 7 && countDistanceTotal > 40000) {
            yMod = 4.1f;
        }
        
        //create new ground
        Instantiate(objGround[groundNum], new Vector3(transform.position.x, transform.position.y + yMod, 9), Quaternion.identity);

        //create tree or rock
        if ( Random.Range(0, 10) > 3 ) {
            // Integer offset from 0 to 6. Trees and rocks halve it, placing them 0 to 3 units
            // right of the ground origin.
            xMod = Random.Range(0,7);

            //tree or rock
            if (groundNum != 0) {
                if (Random.Range(0, 10) > 4) {
                    Instantiate(objTree, new Vector3(transform.position.x + (xMod / 2), (transform.position.y + yMod) + 3.4f, 8), Quaternion.identity);
                } else {
                    Instantiate(objRock, new Vector3(transform.position.x + (xMod / 2), (transform.position.y + yMod) + 1f, 8), Quaternion.identity);
                }
            }
        }

        //powerup or trap
        if (Random.Range(0, 10) > 5) {
            xMod = Random.Range(0,7);
            // Item height is the ground step plus an integer from 0 to 7.
            yMod2 = yMod + Random.Range(0, 8);


                if (Random.Range(0, 10) > 5) {
                    Instantiate(objItem[0], new Vector3(transform.position.x + xMod, (transform.position.y + yMod2), 7), Quaternion.identity);
                } else {
                        // This item ignores ground height and sits at the fixed y of -6, 4 units
                        // further right than the others.
                        Instantiate(objItem[1], new Vector3(transform.position.x + xMod + 4, -6, 7), Quaternion.identity);
                }

            // From here on, objItem must hold at least five prefabs, indexes 0 to 4.
            if (countDistanceTotal > 10000) {
                if (Random.Range(0, 10) > 5) {
                    Instantiate(objItem[2], new Vector3(transform.position.x + xMod, (transform.position.y + yMod2), 7), Quaternion.identity);
                }
                if (Random.Range(0, 10) > 7 && countDistanceTotal > 20000) {
                    Instantiate(objItem[3], new Vector3(transform.position.x + xMod, (transform.position.y + yMod2), 7), Quaternion.identity);
                }
                // Integer values 0 to 5 out of 0 to 19 give a 6 in 20 chance once the total passes
                // 50000.
                if (Random.Range(0, 20) < 6 && countDistanceTotal > 50000) {
                    Instantiate(objItem[4], new Vector3(transform.position.x + xMod, (transform.position.y + yMod2), 7), Quaternion.identity);
                }
            }

        }
    }

}
