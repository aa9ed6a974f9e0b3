using UnityEngine;

public class CoinRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// 200 degrees per second about its own position, frame-rate independent.
		transform.RotateAround(transform.position, Vector3.down, 200*Time.deltaTime);
	}
}
