/*
 * Each frame, the Button is enabled only while ConsoliAds reports a rewarded video ready at the
 * index RewardedVideoHelper will show next.
 */
using UnityEngine;
using UnityEngine.UI;

public class buttonactive : MonoBehaviour {

// Update is called once per frame
void Update () {

 if(ConsoliAds.Instance.IsRewardedVideoAvailable(RewardedVideoHelper.rewardedVideoAd))
  {
     gameObject.GetComponent<Button>().interactable = true; 

  }
  else
  {
     gameObject.GetComponent<Button>().interactable = false;
    

  }
}
}
