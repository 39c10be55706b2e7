/*
 * Ends the attempt when a collider tagged "front" enters this trigger. It destroys the
 * PlayerManager on the "Player" object, which stops its trigger and Update handling. It then hides
 * the driving controls and shows the wrong-parking notice. After three seconds it mutes all audio
 * and swaps the notice for the fail panel.
 */
using UnityEngine;
using System.Collections;

public class ReverseCheck : MonoBehaviour {
public GameObject Gas, brake, left, right;
public GameObject GameFailPanel,WrongParking,completeTriggerText;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	completeTriggerText.SetActive(false);
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "front")
		{
		 Destroy(GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerManager>());
		 StartCoroutine(WrongPark());
		}
	}
	
 public IEnumerator WrongPark()
 {
     WrongParking.SetActive(true);
     left.SetActive(false);
     right.SetActive(false);
     brake.SetActive(false);
     Gas.SetActive(false);
     yield return new WaitForSeconds(3);
     AudioSource[] audioSourceObjects = GameObject.FindObjectsOfType<AudioSource>();
        foreach (AudioSource source in audioSourceObjects)
            source.mute = true;
    WrongParking.SetActive(false);
    GameFailPanel.SetActive(true);
 }
}
