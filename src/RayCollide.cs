/*
 * Keeps a Rigidbody moving. At speeds of 10 or less it adds an impulse of 10 along the current
 * direction; while the z speed is between -1 and 1, it divides the y speed by 3.5 and multiplies
 * the z speed by 10.
 */
using UnityEngine;

public class RayCollide : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		if (GetComponent<Rigidbody>().velocity.magnitude <= 10f)
		{
			// A resting body has a zero normalized velocity, so it gets no push.
			GetComponent<Rigidbody>().AddForce(GetComponent<Rigidbody>().velocity.normalized * 10f, ForceMode.Impulse);
		}
		if (GetComponent<Rigidbody>().velocity.z < 1f && GetComponent<Rigidbody>().velocity.z > -1f)
		{
			GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x, GetComponent<Rigidbody>().velocity.y / 3.5f, GetComponent<Rigidbody>().velocity.z * 10f);
		}
	}

	private void OnCollisionEnter(Collision col)
	{
		Debug.Log("Collideddafsasdfasdfasd");
	}
}
