/*
 * Scores and saves the finished level whenever the result panel is enabled. The rating key is
 * "Level" + (unlocklevel + 1) + "Stars". The level starts at 1 star, gains one for finishing
 * within GameManagerGP.MyTimer and one for reaching the coin target, and each missed goal hides
 * its gold star object. A higher saved rating from an earlier run is kept. Finishing the highest
 * unlocked level raises "unlock" by one.
 */
using UnityEngine;

public class PointsUpdation : MonoBehaviour {


	private Animator[] stars;
	public GameManagerGP GameManagerGPScript;
	public GameObject Gold2Star,Gold3Star,Silver2Star,Silver3Star;

		
	void OnEnable ()
	{
		stars = GetComponentsInChildren<Animator>();
		
		for(int i=0;i<stars.Length;i++)
		{
		 stars[i].Play("Belbelia");	
		}
		
		
		// The old rating is copied aside before being overwritten with the base of 1, so the
		// comparison below can restore it.
		PlayerPrefs.SetInt("PreviousValue",PlayerPrefs.GetInt("Level"+(PlayerPrefs.GetInt("unlocklevel",0)+1)+"Stars"));
		PlayerPrefs.SetInt("Level"+(PlayerPrefs.GetInt("unlocklevel",0)+1)+"Stars",1);
		
		//Working for time
		
		if(GameManagerGPScript.MyTimer >= PlayerManager.TimeStopVariableOnLevelComplete)
		{
		 PlayerPrefs.SetInt("Level"+(PlayerPrefs.GetInt("unlocklevel",0)+1)+"Stars",PlayerPrefs.GetInt("Level"+(PlayerPrefs.GetInt("unlocklevel",0)+1)+"Stars")+1);
		 Silver2Star.SetActive(false);
		}
		else
		{
		 PlayerPrefs.SetInt("Level"+(PlayerPrefs.GetInt("unlocklevel",0)+1)+"Stars",PlayerPrefs.GetInt("Level"+(PlayerPrefs.GetInt("unlocklevel",0)+1)+"Stars"));
		 Gold2Star.SetActive(false);
		}
		
		if(GameManagerGPScript.CoinVariable >= GameManagerGPScript.CoinVariabletocollect)
		{
		 PlayerPrefs.SetInt("Level"+(PlayerPrefs.GetInt("unlocklevel",0)+1)+"Stars",PlayerPrefs.GetInt("Level"+(PlayerPrefs.GetInt("unlocklevel",0)+1)+"Stars")+1);
		 Silver3Star.SetActive(false);
		}
		else
		{
		 PlayerPrefs.SetInt("Level"+(PlayerPrefs.GetInt("unlocklevel",0)+1)+"Stars",PlayerPrefs.GetInt("Level"+(PlayerPrefs.GetInt("unlocklevel",0)+1)+"Stars"));
		 Gold3Star.SetActive(false);
		}
		
		// For example, a previous 3 and a run of 2 restores 3, while a previous 1 and a run of 2
		// keeps 2.
		if(PlayerPrefs.GetInt("PreviousValue",0) > PlayerPrefs.GetInt("Level"+(PlayerPrefs.GetInt("unlocklevel",0)+1)+"Stars"))
		{
		 PlayerPrefs.SetInt("Level"+(PlayerPrefs.GetInt("unlocklevel",0)+1)+"Stars",PlayerPrefs.GetInt("PreviousValue"));
		}
		else
		{
		 PlayerPrefs.SetInt("Level"+(PlayerPrefs.GetInt("unlocklevel",0)+1)+"Stars",PlayerPrefs.GetInt("Level"+(PlayerPrefs.GetInt("unlocklevel",0)+1)+"Stars"));
		}
		
		PlayerPrefs.SetInt("coins" , PlayerPrefs.GetInt("coins" , 0) + (int) GameManagerGPScript.totalRewardCount);
		
		// With unlocklevel 2 and unlock 2, unlock becomes 3 and the level menu opens one more
		// button; replaying level 0 with unlock 2 changes nothing.
		if(PlayerPrefs.GetInt("unlocklevel" , 0) >= PlayerPrefs.GetInt("unlock" , 0))
		{
		PlayerPrefs.SetInt("unlock",PlayerPrefs.GetInt("unlock",0)+1);	
		}
	}
}
