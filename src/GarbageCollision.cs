/*
 * Makes arrow clones stick on impact: removes their Rigidbody and parents them here.
 */
using UnityEngine;

public class GarbageCollision : MonoBehaviour {
	void OnCollisionEnter(Collision coll) {   
		if(coll.gameObject.name == "arr(Clone)") {
			Destroy(coll.gameObject.GetComponent<Rigidbody>());
			coll.gameObject.transform.parent = gameObject.transform;
		}
	}
}
