/*
 * Freezes or releases a group of apple rigidbodies: DeActiveIsK, invoked by name through
 * SendMessage from OnTriggerAnim, unfreezes each apple, nudges it and moves it under appleHold.
 */
using UnityEngine;

public class AppleManager : MonoBehaviour {
		public static int index;
		public GameObject[] apple = new GameObject[index];
		public int legthI;

		// Use this for initialization
		void Start () {
	
		}
		void ActiveIsK()
		{
		
				// Covers the first index slots, so index must not exceed the array length.
				for (int i=0; i<index; i++) {
						
						if (apple [i] != null) {	
								apple [i].GetComponent<Rigidbody> ().isKinematic = true;
							
						}
				}
	
		}
		void DeActiveIsK()
		{
		Debug.Log ("DeActive");
				for (int i=0; i<legthI; i++) {
			Debug.Log (legthI);
						if (apple [i] != null) {		
			Debug.Log ("False Apple");
								apple [i].GetComponent<Rigidbody> ().isKinematic = false;
								apple [i].GetComponent<Rigidbody>().AddForce(1,1,1);
								apple [i].gameObject.transform.parent=GameObject.Find("appleHold").transform;
								// Disables any Animator so that it no longer drives the released
								// apple's transform.
								if(apple[i].GetComponent<Animator>())
								apple [i].GetComponent<Animator> ().enabled = false;
			Debug.Log (i);
						}
		}
	
	}
		// Update is called once per frame
		void Update () {
	
		}
}
