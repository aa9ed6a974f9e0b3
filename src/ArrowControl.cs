using UnityEngine;

public class ArrowControl : MonoBehaviour {
	private Transform target;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Re-found each frame so a newly tagged marker is followed.
		target = GameObject.FindGameObjectWithTag ("NewArrow").GetComponent<Transform>();
		transform.LookAt (target); 
	}
}
