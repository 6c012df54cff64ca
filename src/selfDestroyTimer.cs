/*
 * Destroys its object once it is no longer rendered, or, for scoreflash-tagged objects, after a
 * count of fixed steps.
 */
using UnityEngine;

public class selfDestroyTimer : MonoBehaviour
{
	private int counter;
	private int timeD=150;
	void Start()
	{
		if (this.tag=="scoreflash"){timeD=30;}
		if (this.tag=="raindrops"){timeD=40;}
		
	}

	void OnBecameInvisible()
	{
		Destroy(this.gameObject);
	}
	void FixedUpdate()
	{
		if (this.tag=="scoreflash")
		{
			counter=counter+1;
			// With timeD at 30, destruction happens on the 31st fixed step.
			if (counter>timeD)
			{
				Destroy(this.gameObject);
			}
		}
	}
}
