/*
 * Each time the object is enabled, every Animator on it and its children restarts the named state.
 */
using UnityEngine;

public class animationEnable : MonoBehaviour {

 Animator[] animatorsAvailable ;

    void OnEnable()
	{
	   animatorsAvailable = gameObject.GetComponentsInChildren<Animator>();
       for (int i = 0; i < animatorsAvailable.Length ; i++)
       {
       	 animatorsAvailable[i].Play("belbelia");
	   }
    }
}
