using UnityEngine;

public class onenabledisable : MonoBehaviour {
public bool checking;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
    void OnEnable()
	{
	 // Mirrors the object's active state so other scripts can read it as a field.
	 checking = true; 
	}
	
	void OnDisable()
	{
	 checking = false; 
 	}
	
}
