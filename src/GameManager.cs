/*
 * Keeps shared game settings in one instance that Instance creates on first access; the
 * constructor is private, so outside code can only reach that instance.
 */
using UnityEngine;

public class GameManager
{

	static GameManager instance;
	public bool car_park; 
	public GameObject car; 
	public int selected_Level;
	public int selected_Car=1; 
	public int sound_Num=1; 
	public int selected_Controll;
	public int tool_Num; 
	public int AdsCount=0;
	public int AdLimit;
	public int VideoAds_Count=0;

	 GameManager()
	{

	}
		
	
	public static GameManager Instance
	{
		get
		{ 
			if (instance == null)
			{
				instance = new GameManager(); 
			
			}
		return instance;
		}
	}

}
