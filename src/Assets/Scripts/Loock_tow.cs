/*
 * Turns looker toward the main camera each frame. When this object sits under a VehicleParent, it
 * slides between two local positions depending on whether any wheel is grounded.
 */
using UnityEngine;


public class Loock_tow : MonoBehaviour
{
	public Transform target;

	public Transform looker;
	Vector3 airpos;
	Vector3 groundpos;

	public float Xspeed = 10;
	public float Yspeed = 10;


	void Start()
	{
		if (GetComponentInParent<VehicleParent>() != null)
		{

			airpos = transform.localPosition;
			// Mirrors the height and lowers it by 1 more; a local y of 2 gives −3.
			airpos.y = -airpos.y - 1;

			groundpos = transform.localPosition;
		}
	}

	void Update()
	{
		target = GameObject.FindGameObjectWithTag("MainCamera").transform;

		looker.LookAt(target);
		if (GetComponentInParent<VehicleParent>() != null)
		{
			if (GetComponentInParent<VehicleParent>().groundedWheels <= 0)
			{
				transform.localPosition = Vector3.MoveTowards(transform.localPosition, airpos, 20 * Time.deltaTime);
			}

			else
			{
				transform.localPosition = Vector3.MoveTowards(transform.localPosition, groundpos, 20 * Time.deltaTime);
			}
		}
	}
}
