/*
 * Runs an endless coroutine that moves a red, green and blue band along the child SpriteRenderers,
 * one step every speed seconds.
 */
using UnityEngine;
using System.Collections;

public class SpriteChanger : MonoBehaviour 
{

private SpriteRenderer[] imageSprites;

[Range(0,1)]
public float speed ;
	// Use this for initialization
	void Start () 
   {
   imageSprites = transform.GetComponentsInChildren<SpriteRenderer>();

   StartCoroutine( SpriteColorChange());
	}
	
	IEnumerator SpriteColorChange()
	{
		int index = 0;
		while(true)
		{
		  // Stepping back, then forward twice, wraps at both ends. With four sprites the first
		  // pass colours 3 red, 0 green and 1 blue; the next colours 0, 1 and 2; sprites left
		  // behind stay red.
		  index --;

		  if (index < 0)
		  {
		  	index = imageSprites.Length -1;
		  }


		   imageSprites[index].color = Color.red;

         index ++;
         if (index > imageSprites.Length-1)
         {
         	index = 0;
         }
         imageSprites[Mathf.Clamp(index,0,imageSprites.Length-1)].color = Color.green;
         index ++;

         if (index > imageSprites.Length-1)
         {
         	index = 0;
         }
         imageSprites[Mathf.Clamp(index,0,imageSprites.Length-1)].color = Color.blue;

		  yield return new WaitForSeconds(speed);
		}

	}
	
}
