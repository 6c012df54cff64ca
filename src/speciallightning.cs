using UnityEngine;

public class speciallightning : MonoBehaviour
{
	private float rX;
	private float rY;
	private float rRadius;
	/// <summary>
	/// Angle in radians for the search ray, kept between 2 and 4. At 2 it points down-right, near
	/// pi straight down, and at 4 down-left.
	/// </summary>
	private float rTime;
	private LayerMask groundlayer;
	private float targetDistance;
	private Vector2 dir;
	private int rayStep;
	private Vector2 rayPosition;
	private Vector2 rayPositionNew;
	private Vector2 rayPositionTarget;
	private int destroyCounter=0;
	private int targetTries=0;

	private GameObject objScoreKeeper;
	private GameObject playa;
	private Color myColor;
	public GameObject objPizza;
	
	// Set here, not in the field initializers: the engine forbids these calls while it constructs the object.
	void Awake ()
	{
		rTime=Random.Range(2f,4f);
		groundlayer = LayerMask.NameToLayer("ground");
	}

	//A Raycast is an invisible ray from a point towards a specified direction
	//The raycast can detect if this beam hits another collider on it's path

	void Update ()
	{
		
		// The bolt gives up after more than 20 frames without finding ground.
		if (targetTries>20)
		{
			
			Destroy(this.gameObject);

		}
		
		if (rayStep==0)//if ray position count is just started
		{
			// Random bright colour: one channel random, one full, one zero.
			myColor=new Color(0,0,0);
			bool secondary = Random.value > 0.5f;
			float value = Random.value;
			int index = Random.Range(0, 3);
			myColor[index] = value;
			myColor[(index + (secondary ? 1 : 2)) % 3] = 1f;
			myColor[(index + (secondary ? 2 : 1)) % 3] = 0f;
			targetTries++;
			rayPosition = transform.position; // reposition to top
			//find the ground
			if (rTime>4)
			{
				rTime=2;
			}
			rRadius=1;
			rX = Mathf.Sin(rTime);
			rY = Mathf.Cos(rTime);           
			rTime=rTime+0.1f;
			dir = new Vector2(rX * rRadius, rY * rRadius);
			
			// The ray starts 3 units out along dir, so it begins clear of the cloud.
			RaycastHit2D flashDown = Physics2D.Raycast(new Vector2(transform.position.x,transform.position.y)+new Vector2(rX*3, rY*3) ,dir,Mathf.Infinity,1 << groundlayer);	

			//if there is a collision detected and the collision= ground 
			if (flashDown.collider!= null && flashDown.collider.tag == "ground") 
			{

				rayStep=1;
				//get the position of the ground
				rayPositionTarget = flashDown.collider.transform.position;
			}			
			
			targetDistance = Vector2.Distance(rayPosition, rayPositionTarget);
		}
		if (rayStep>0)
		{
			targetTries=0;
			if (targetDistance > 5)
			{
				// Range(0,4) gives 0..3, so half the steps clone this bolt at the current point,
				// making branches.
				if (Random.Range (0, 4) > 1)
				{
					Instantiate(gameObject, new Vector3(rayPosition.x, rayPosition.y, 0), Quaternion.identity);
				}
				//set the new position and calculate the distance
				rayStep=rayStep+1;
				// Each step jumps to a random point in the box between here and the target.
				// Stepping continues while more than 5 units away.
				rayPositionNew = new Vector2(Random.Range(rayPosition.x,rayPositionTarget.x),Random.Range(rayPosition.y,rayPositionTarget.y));
				// Ten lines offset in 0.007 steps draw a thicker bolt.
				for (int jj=-5;jj<5;jj++)
				{
					GLDebug.DrawLine(new Vector3(rayPosition.x,rayPosition.y, 0), new Vector3(rayPositionNew.x+(jj*.007f), rayPositionNew.y+(jj*.007f), 0), myColor, Random.Range(.1f,.3f), false);
				}
				rayPosition = rayPositionNew;
				targetDistance = Vector2.Distance(rayPosition, rayPositionTarget);
				
			}
			else
			{
				rayPositionNew = rayPositionTarget;
				for (int jj=-5;jj<5;jj++)
				{
					GLDebug.DrawLine(new Vector3(rayPosition.x,rayPosition.y, 0), new Vector3(rayPositionNew.x+(jj*.007f), rayPositionNew.y+(jj*.007f), 0), myColor, Random.Range(.1f,.3f), false);
				}
				// The bonus item lands one unit above the target, at depth 7.
				Instantiate(objPizza, new Vector3(rayPositionNew.x, rayPositionNew.y+1, 7), Quaternion.identity);
				rayStep=-1;
			}
		}
		if (rayStep==-1)
		{
			destroyCounter=destroyCounter+1;
			// The finished bolt lingers 16 frames before removal.
			if (destroyCounter>15)
			{
				Destroy(this.gameObject);
			}
		}
	}
}
