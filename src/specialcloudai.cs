/*
 * Each frame may spawn an electron object offset left of the cloud and half a unit below it.
 */
using UnityEngine;

public class specialcloudai : MonoBehaviour{

	public int startRainFor;
	public GameObject objRain;
	public GameObject objElectrons;
	private float rainSpace;
	private float rainPosX;
	private float rainPosY1;
	private float rainPosY2;
	private float rainPeriod;
	private float rainRand;
	private int storm = 1;
	private float rainLen = 0.2f;

	void Update()
	{
		// The integer Range excludes 200, so only 0 and 1 pass, giving a 2-in-200 chance per
		// frame.
		if(Random.Range(0,200)<2)
		{
			Instantiate(objElectrons, new Vector3(transform.position.x-Random.Range(1f,2f),transform.position.y-.5f,transform.position.z), Quaternion.identity);
		}
	}
}
