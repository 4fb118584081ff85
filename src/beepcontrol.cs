/*
 * Plays beepsound on this object's AudioSource and exposes the instance through the static obj
 * once Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class beepcontrol : MonoBehaviour {
	public AudioClip beepsound;
	private bool isplaying=false;
	static public beepcontrol obj;
	// Use this for initialization
	void Start () {
		obj=this;
	}
	public void startBeepSound(){
		// Later calls are ignored until stopBeepSound clears the flag, so the clip is not
		// restarted.
		if(!isplaying){
		GetComponent<AudioSource> ().clip = beepsound;
		GetComponent<AudioSource> ().Play ();
		isplaying=true;
                }
	}
	public void stopBeepSound(){
		isplaying=false;
		GetComponent<AudioSource> ().Stop ();
	}
	// Update is called once per frame
	void Update () {
		
	}
}
