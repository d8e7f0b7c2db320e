using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;

/// <summary>
/// Race flow, finish order, results board and ads. gamemaner_ref is assigned only near the end of
/// Start.
/// </summary>
public class Gamemanger : MonoBehaviour {
	public static Gamemanger gamemaner_ref;
	public UILabel timer;
	Material[] horsemat;
	Material[] jockeymat;
	public List<GameObject> horses = new List<GameObject>();
	public List<UILabel> aihoreslable = new List<UILabel>();
	public List<GameObject> aihorses = new List<GameObject>();
	public List<float> horsetiming = new List<float>() ;
	public UILabel Fault;
	public GameObject Gametimer;
	int Faultscount;
	public int rank;
	public UILabel Playeranklable;
	public GameObject gameoverscreen;
	bool gameover;
	public float offset = 213;
	public GameObject scorebaord;
	public GameObject blackalpha;
	public bool pause;
	public UIButton PauseButton;
	public UILabel feedback;
	public float Increasespeed = 0.1f;
	public float decrasespeed = 0.1f;
	public float Staminascostonjump = 0.15f;
	public List<int> aihorsefaultdection = new List<int>();
	int horsecount;
	public List<string> horsenames = new List<string>();
	string finishtime;
	static InterstitialAd interstitial;

	void Start () {
		Debug.Log("KM: Starting Game:" + Time.time);
		if (interstitial != null) {
			Debug.Log("KM: interstitial not null:");
			interstitial.Destroy();
		}
		// Create an interstitial.
		interstitial = new InterstitialAd("ca-app-pub-0000000000000000/0000000000");
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder()
			.Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
		Debug.Log("KM: Started Loading Ad:" + Time.time);

		feedback.text = string.Empty;
		feedback.gameObject.SetActive(false);

		// Picks four distinct AI fault counts from 2..6 (integer Range excludes the max). A
		// duplicate repeats the step.
		for (int i = 0; i < 4; i++) 
		{
			int faults = Random.Range(2,7);
			if(aihorsefaultdection.Contains(faults))
			{
				Debug.Log("clone found");
				i--;
			}
			else
				aihorsefaultdection.Add(faults);
		}
		Namerandomize();

		//Make black alpha disable
		blackalpha.SetActive(false);
		//stop timer at start
		Gametimer.GetComponent<Timer>().enabled = false;
		
		//gameover screen is disable 
		gameoverscreen.SetActive(false);

		//Get material
		horsemat = Resources.LoadAll<Material>("Horses");
		jockeymat = Resources.LoadAll<Material>("Jockey");
		//Apply random materials randomly on horse material for diferent care
		for (int i = 0; i < horses.Count; i++) 
		{
			// The player keeps the materials HorseControl applies from the menu choice.
			if(horses[i].name != "Player")
			{
				//Horse Material (Change same name if gameobject is change)
				horses[i].transform.FindChild("Arab_HorseB1").renderer.material = horsemat[Random.Range(0,horsemat.Length)];
				//Jockey Material (Change same name if gameobject is change)
				horses[i].transform.FindChild("Jokey").renderer.material = jockeymat[Random.Range(0,jockeymat.Length)];
			}
			//Clamm the speed and apply random speed to alll this horses
			Horsemoment horsemoment = horses[i].GetComponent<Horsemoment>();
			// Movement stays off until the countdown ends.
			horsemoment.enabled = false;
			// Needs at least 5 horseproperties. Speed 0.7 becomes 7 units/s. Horsemoment.Start
			// overrides the player's speed.
			horsemoment.Horsespeed = Horsedata.horsedata_ref.horseproperties[Random.Range(0,5)].speed*10;
			Animator anim = horses[i].GetComponent<Animator>();
			anim.SetBool("Startrace",false);
			anim.SetFloat("Horseidle",Random.Range(0f,1f));
		}
		//geeting Game manger reference
		gamemaner_ref = this;
		StartCoroutine(Startgame());//start game
	}
	//Start game coroutine;
	IEnumerator Startgame()
	{
		// Countdown 3, 2, 1 at one second each, then "Go..." for 0.5 s. The race starts about 3.5
		// s in.
		for (int i = 3; i >= 1; i--) 
		{
			timer.text = string.Empty + i;
			Soundmanger.soundmanger_ref.Timerclick();
			yield return new WaitForSeconds(1f);
		}
		timer.text = "Go...";
		yield return new WaitForSeconds(0.5f);
		// The clock starts before the timer is enabled, so its first Update measures from now.
		Timer.timer_ref.Starttime();
		Gametimer.GetComponent<Timer>().enabled = true;
		for(int i = 0 ; i < horses.Count ; i ++)
		{
			Animator anim = horses[i].GetComponent<Animator>();
			anim.SetBool("Startrace",true);
			horses[i].GetComponent<Horsemoment>().enabled = true;
			
		}
		timer.gameObject.SetActive(false);
	}

	void OnTriggerEnter(Collider hit)
	{
		//clamm horse reach hit the finsh line
		if(hit.collider.tag == "Aihorse")
		{
			// AI finish times are appended in arrival order.
			horsecount++;
			horsetiming.Add(Timer.timer_ref.Totaltime);

		}
		if(hit.gameObject.name=="bind_pelvis01" && hit.collider.tag == "Player")
		{
			// Only the collider named bind_pelvis01 counts, so the player's other Player-tagged
			// colliders don't add arrivals.
			horsecount++;
			finishtime = string.Empty + Timer.timer_ref.Minutes +":"+Timer.timer_ref.Seconds +":"+ Timer.timer_ref.millsecounds;
		}
		//gameover is horse count > 4
		if(horsecount > 4 && !gameover)
		{
			// More than 4 arrivals means four AI plus the player. The gameover flag keeps this
			// from starting twice.
			StartCoroutine("Gameover");
		}
	}
	//Count Faults
	public void CountFault()
	{
		Faultscount++;
		Fault.text = string.Empty + Faultscount;
	}
	//Game over method on which compare result
	public IEnumerator Gameover()
	{
		gameover = true;
		//Disable all Scoreboard behavoiur
		scorebaord.SetActive(false);
		//Set Here Player info
		UILabel Playername = Playeranklable.transform.Find("Name").GetComponent<UILabel>();
		Playername.text = "You";
		UILabel Playerfaults = Playeranklable.transform.Find("Fault").GetComponent<UILabel>();
		Playerfaults.text = string.Empty + Faultscount;
		UILabel Playertime = Playeranklable.transform.Find("Time").GetComponent<UILabel>();
		Playertime.text = finishtime;
		//Enable Gameover Screen
		gameoverscreen.SetActive(true);
		//Here Game set horse rank
		for (int i = 0; i < aihorsefaultdection.Count; i++) 
		{
			// Integer Random.Range(1,2) always returns 1. An AI tied with the player gets one more
			// fault, so the player's value stays unique.
			if(aihorsefaultdection[i] == Faultscount)
			{
				aihorsefaultdection[i] = Faultscount+Random.Range(1,2);
			}
		}
		aihorsefaultdection.Add(Faultscount);
		aihorsefaultdection.Sort();
		// Fewer faults rank higher, index 0 is first. Player 3, AI [2,3,5,6]: the AI becomes
		// [2,4,5,6], sorted [2,3,4,5,6], rank 1.
		rank = aihorsefaultdection.LastIndexOf(Faultscount);
		// Label, name and time lists take the player at rank so their indices line up with the
		// sorted fault list.
		horsetiming.Insert(rank,200);
		aihoreslable.Insert(rank, Playeranklable);
		horsenames.Insert(rank, "You");
		for (int i = 0; i < aihoreslable.Count; i++) 
		{
			if(i!=rank)
			{
				UILabel name = aihoreslable[i].transform.Find("Name").GetComponent<UILabel>();
				name.text = horsenames[i];
				UILabel faults  = aihoreslable[i].transform.Find("Fault").GetComponent<UILabel>();
				faults.text = string.Empty + aihorsefaultdection[i];
				UILabel time  = aihoreslable[i].transform.Find("Time").GetComponent<UILabel>();
				// Time 75.5 reads "1:15:30", the same field format as Timer.
				time.text = string.Empty +Mathf.FloorToInt(horsetiming[i]/60)+":"+Mathf.FloorToInt(horsetiming[i]%60) +":"+Mathf.FloorToInt(horsetiming[i]*60%60);
			}
			//Tween position of all the horses score and arrange them according to Stable sorting bases on aihorsededection
			TweenPosition.Begin(aihoreslable[i].gameObject,1f,new Vector3(0,offset,0));
			// Each row goes 58 below the previous one: 213, 155, 97...
			offset -= 58;
			// Scaled time, so pausing also holds the board.
			yield return new WaitForSeconds(0.3f);

			// Show the interstitial when the race ends.
			Soundmanger.soundmanger_ref.Disablesound();
			Debug.Log("KM: Game Ended. Time:"+Time.time + "last time:" + lastAdTime);
			// This is checked for every row, but the 45 s gate lets only one show. lastAdTime is
			// static and Time.time keeps running across reloads, so the gap holds over Retry. The
			// -200 start lets the first race show an ad.
			if (interstitial.IsLoaded() && Time.time > lastAdTime + 45f) {
				Debug.Log("KM: Display Ad");
				lastAdTime = Time.time;
				interstitial.Show();
			}
			Debug.Log("KM: Game Ended");
		}
	}
	static float lastAdTime = -200f;
	//Randomize names
	void Namerandomize()
	{
		for (int i = 0; i < horsenames.Count; i++)
		{
			string temp = horsenames[i];
			// Fisher–Yates shuffle: each swap partner comes from i up to the end.
			int randomIndex = Random.Range(i, horsenames.Count);
			horsenames[i] = horsenames[randomIndex];
			horsenames[randomIndex] = temp;
		}
	}
	//Retry button
	public void Retry()
	{
		Application.LoadLevel(Application.loadedLevel);
		// timeScale and AudioListener.pause are global and survive the load, so this keeps the new
		// scene from starting frozen.
		Resume();
	}
	//Return to menu
	public void Menu()
	{
		// Scene 1 is the menu, the same one the tutorial loads.
		Application.LoadLevel(1);
		Resume();
	}
	//Exit button
	public void Quit()
	{
		Application.Quit();
	}
	//On pause game will stop
	public void Pause()
	{
		pause = !pause;
		if (pause) 
		{
			blackalpha.SetActive(true);
			// Zero timeScale halts deltaTime movement and scaled WaitForSeconds.
			Time.timeScale = 0;
			AudioListener.pause = true;
		}
		else
			Resume();
	}
	//Resume game will again played
	public void Resume()
	{
		AudioListener.pause = false;
		Time.timeScale = 1;
		pause = false;
		blackalpha.SetActive(false);
	}
	//Escape key presses the pause button
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			// Escape, which Unity also maps to the Android back key, goes through the pause
			// button's own OnClick.
			PauseButton.gameObject.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		}
	}
	//Function help to show a short message
	public void Passmessage(string message)
	{
		StartCoroutine(Feedbackmessage(message));
	}
	//Coroutine to show message 
	public IEnumerator Feedbackmessage(string message)
	{
		feedback.gameObject.SetActive(true);
		feedback.text = message;
		yield return new WaitForSeconds(0.8f);
		feedback.text = string.Empty;
		feedback.gameObject.SetActive(false);
	}
}
