using UnityEngine;

public class CanonRotate : MonoBehaviour {
	public Transform Canontarget;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Re-found each frame; an object tagged CanonTarget must exist.
		Canontarget = GameObject.FindGameObjectWithTag ("CanonTarget").GetComponent<Transform>();
		transform.LookAt (Canontarget); 
	}
}
