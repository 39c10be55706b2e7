/*
 * Runs the car's parking, pickups and level outcome from physics callbacks. Trigger enter, stay
 * and exit set inParking and inCompletion. Each frame, Update reads those flags to drain or reset
 * the radial fill and to swap the sprite on the object tagged "spritechanger". An empty fill, or
 * touching a "LevelComplete" object, slows time and starts the completion coroutine, while a
 * "gameover" collision starts the fail coroutine instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerManager : MonoBehaviour {

public GameManagerGP GameManagerGPScript;
public GameObject GameFailPanel, crash;
[HideInInspector]
public float CompletionCountTimer = 5;
[HideInInspector]
public static float TimeStopVariableOnLevelComplete;

public GameObject Gas, brake, RCCCarCamera, CarChildCamera, GameCompletePanel, love;

public Sprite Starting_N_ExitTrigger, EnterTrigger, CompleteTrigger;

public bool inCompletion, inParking;

public Text completionTimerText;
public Image completionParking;

private bool TimeToCheckTimeStopOnComplete;
    public AudioSource audioSource;
    public AudioClip audioclip;
// Use this for initialization
void Start () {

TimeStopVariableOnLevelComplete = 0;
completionParking.gameObject.SetActive(false);
TimeToCheckTimeStopOnComplete = true;
}

// Update is called once per frame
void Update () {

    
 if(inParking && inCompletion)
  {
   completionParking.fillAmount-=1/CompletionCountTimer*Time.deltaTime;
  }
   else if(inParking && !inCompletion)
   {
    completionParking.fillAmount=1;

    GameObject.FindGameObjectWithTag("spritechanger").GetComponent<SpriteRenderer>().sprite = EnterTrigger;

   }
   else if(!inParking && !inCompletion)
  {
       
   completionParking.fillAmount=1;
   GameObject.FindGameObjectWithTag("spritechanger").GetComponent<SpriteRenderer>().sprite = Starting_N_ExitTrigger;
  }

   // The fill stays at or below 0 once empty, so this flag (set in Start, cleared here) keeps the
   // coroutine from restarting every frame.
   if(completionParking.fillAmount <= 0 && TimeToCheckTimeStopOnComplete)
 {
    GameObject.FindGameObjectWithTag("spritechanger").GetComponent<SpriteRenderer>().sprite = CompleteTrigger;
    Time.timeScale = 0.33f;
    // The physics step is scaled with the time scale, 0.02 × 0.33 = 0.0066 s, so physics keeps
    // stepping about 50 times per real second.
    Time.fixedDeltaTime = 0.02f * Time.timeScale;
    TimeStopVariableOnLevelComplete = GameManagerGPScript.RunningTimer;
    TimeToCheckTimeStopOnComplete = false;
    StartCoroutine(LevelcompleteCoroutine());
 
 }
}

void OnTriggerEnter(Collider other)
{
   if(other.gameObject.tag == "parking")
   {
   completionParking.gameObject.SetActive(false);
   inParking = true;
   inCompletion=false;
   }

   else if(other.gameObject.tag == "coin")
   {
    audioSource.PlayOneShot(audioclip);
    Destroy(other.gameObject);
    GameManagerGPScript.CoinVariable ++;

   }

     else if(other.gameObject.tag == "LevelComplete")
   { 
    // Destroying the object stops this path firing twice; it skips the parking countdown and
    // leaves the Update guard set.
    Destroy(other.gameObject);
    Time.timeScale = 0.33f;
    Time.fixedDeltaTime = 0.02f * Time.timeScale;
    TimeStopVariableOnLevelComplete = GameManagerGPScript.RunningTimer;
    StartCoroutine(LevelcompleteCoroutine());

   }


}

void OnTriggerStay(Collider other)
{
   if(other.gameObject.tag == "completiontrigger")
   {
   completionParking.gameObject.SetActive(true);
    // This runs each physics step inside the completion zone, so both flags stay set and Update
    // keeps draining the fill.
    inCompletion=true;
   inParking = true;
   }

}

void OnTriggerExit(Collider other)
{
   if(other.gameObject.tag == "parking")
   {
   completionParking.gameObject.SetActive(false);
   inParking = false;
   inCompletion=false;
   }

   else if(other.gameObject.tag=="completiontrigger")
   {
   completionParking.gameObject.SetActive(false);
   // The car is still inside the parking area, so Update takes its second branch and refills the
   // gauge to 1.
   inParking = true;
   inCompletion=false;
   }
}

void OnCollisionEnter(Collision other)
{
 if(other.gameObject.tag == "gameover")
 {
    crash.SetActive(true);
   StartCoroutine(GameFailPanelCoroutine());
 }
}
public IEnumerator LevelcompleteCoroutine()
 {
completionTimerText.gameObject.SetActive(false);
brake.SetActive(false);
Gas.SetActive(false);
RCCCarCamera.SetActive(false);
CarChildCamera.SetActive(true);

         
        AudioSource[] audioSourceObjects = GameObject.FindObjectsOfType<AudioSource>();
        foreach (AudioSource source in audioSourceObjects)
            source.mute = true;

    // These waits use scaled time, so at a time scale of 0.33 they last about 3 and 6 real
    // seconds.
    yield return new WaitForSeconds(1);
    completionParking.gameObject.SetActive(false);
    GameCompletePanel.SetActive(true);
    yield return new WaitForSeconds(2);
if(PlayerPrefs.GetInt("unlocklevel",0) == 1 ||PlayerPrefs.GetInt("unlocklevel",0) == 4)
  { 
   love.SetActive(true);
   }
 }
 public IEnumerator GameFailPanelCoroutine()
 {
    Gas.SetActive(false);
    brake.SetActive(false);
    AudioSource[] audioSourceObjects = GameObject.FindObjectsOfType<AudioSource>();
        foreach (AudioSource source in audioSourceObjects)
            source.mute = true;

    yield return new WaitForSeconds(2.5f);
       crash.SetActive(false);
    completionParking.gameObject.SetActive(false);
    GameFailPanel.SetActive(true);
    Time.timeScale = 0;
 }   
 
 public void playerprefdel()
 {
  // Wipes every saved key, including unlock, unlocklevel, coins and the per-level star ratings
  // that the menu and result scripts read.
  PlayerPrefs.DeleteAll();
 }
}
