using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class splashManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		// Forces a fullscreen 1280x800 resolution and keeps the screen awake for the whole
		// session.
		Screen.SetResolution (1280, 800, true);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		StartCoroutine (SplashRoutine ());
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public IEnumerator SplashRoutine()
	{
		yield return new WaitForSeconds (3f);
		// The scene name must match an entry in the build settings or loading fails.
		SceneManager.LoadScene ("MainMenu");
		
	}
}
