/*
 * Shows the count stored under "Level4Stars" as three child images that are refreshed every frame.
 * The first that-many children turn gold and the rest silver.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonStars3 : MonoBehaviour
{
	/// <summary>
	/// Sprites assigned in the Inspector. Gold is used for slots up to the stored count and silver
	/// for the slots beyond it.
	/// </summary>
	public Sprite silver;
	public Sprite gold;

	/// <summary>
	/// Reads PlayerPrefs again on every frame, so a newly saved count appears at once. The object
	/// needs at least three children, each with an Image.
	/// </summary>
	void Update () {
		
		// An absent key reads as 0, so all three stars are silver. Any value other than 0 to 3
		// matches no branch and leaves the current sprites as they are.
		if(PlayerPrefs.GetInt("Level4Stars",0) == 0){
			
			gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = silver;
			gameObject.transform.GetChild(1).gameObject.GetComponent<Image>().sprite = silver;
			gameObject.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = silver;
			
		}
		else if(PlayerPrefs.GetInt("Level4Stars",0) == 1)
		{
			// Example: a stored 1 makes child 0 gold and children 1 and 2 silver.
			gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = gold;
			gameObject.transform.GetChild(1).gameObject.GetComponent<Image>().sprite = silver;
			gameObject.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = silver;
		}
		else if(PlayerPrefs.GetInt("Level4Stars",0) == 2)
		{
			gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = gold;
			gameObject.transform.GetChild(1).gameObject.GetComponent<Image>().sprite = gold;
			gameObject.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = silver;
		}
		else if(PlayerPrefs.GetInt("Level4Stars",0) == 3)
		{
			gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = gold;
			gameObject.transform.GetChild(1).gameObject.GetComponent<Image>().sprite = gold;
			gameObject.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = gold;
		}
		
	}
}
