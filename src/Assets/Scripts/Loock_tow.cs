using UnityEngine;


public class Loock_tow : MonoBehaviour
{
	public Transform target;

	public Transform looker;
	Vector3 pos;
	Vector3 pos1;

	public float Xspeed = 10;
	public float Yspeed = 10;


	void Start()
	{
		if (GetComponentInParent<VehicleParent>() != null)
		{

			pos = transform.localPosition;
			pos.y = -pos.y - 1;

			pos1 = transform.localPosition;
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
				transform.localPosition = Vector3.MoveTowards(transform.localPosition, pos, 20 * Time.deltaTime);
			}

			else
			{
				transform.localPosition = Vector3.MoveTowards(transform.localPosition, pos1, 20 * Time.deltaTime);
			}
		}
	}
}
