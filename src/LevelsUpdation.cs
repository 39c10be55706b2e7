using UnityEngine;
using UnityEngine.UI;

public class LevelsUpdation : MonoBehaviour {

public GameObject[] levelButtons;

void OnEnable ()
{
	// The loop is inclusive, so a stored "unlock" of 0 still enables the first button; a value of
	// N enables N+1 buttons, and no more than there are once the last level is finished.
	for(int i=0;i<=PlayerPrefs.GetInt("unlock",0) && i<levelButtons.Length;i++)
	{
        levelButtons[i].GetComponent<Button>().interactable = true;

        levelButtons[i].transform.GetChild(0).gameObject.SetActive(true);
        levelButtons[i].transform.GetChild(1).gameObject.SetActive(true);
        levelButtons[i].transform.GetChild(2).gameObject.SetActive(true);

    
	}
}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
