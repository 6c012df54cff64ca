/*
 * Drives an object left at a fixed velocity on every physics step, and wraps it from x below -16
 * back to x = 16 so it scrolls endlessly. The speed and direction vectors are static, so every
 * instance shares them. Objects tagged clouds get an extra leftward speed and no vertical speed.
 */
using UnityEngine;

public class TitleCloudControlScript : MonoBehaviour {

    public static Vector2 speed = new Vector2(1, 1);
    public static Vector2 direction = new Vector2(-1, 0);
    private Vector2 movement = new Vector2(speed.x * direction.x, speed.y * direction.y);

    private void Start()
    {
        if (gameObject.tag == "clouds") {
            // The integer Range gives 0 to 4, so the x velocity falls between -1 and -5.
            movement = new Vector2(speed.x * direction.x - Random.Range(0,5), 0);
            }
    }


    void Update()
    {
    }
    void FixedUpdate()
        {
            if (transform.position.x < -16) {
                transform.position = new Vector3(16,transform.position.y,transform.position.z);
            }

             GetComponent<Rigidbody2D>().velocity = movement;
        
    }

}
