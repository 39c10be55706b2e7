using UnityEngine;

public class TyreRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Turns a fixed 3 degrees per frame, so speed depends on frame rate.
		transform.Rotate (3f,0f,0f);
		
	}
}
