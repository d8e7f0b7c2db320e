/*
 * Shows the time elapsed since Starttime on its UILabel every frame and exposes the parts as
 * Minutes, Seconds, millsecounds and Totaltime.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	float startTime;
	public int Seconds;
	public int Minutes;
		public float millsecounds;
	UILabel gametime;
	public static Timer timer_ref;
	public string timeree;
	public float Totaltime;
	void Start () {
		gametime = GetComponent<UILabel>();
		timer_ref = this;
	}
	public void Starttime()//Start From this time from starttime.
	{
		startTime = Time.time;
	}
	void Update () 
	{	//Calculated time in minutes and seconds
		Totaltime = Time.time - startTime;
		Minutes = (int)Totaltime/60;
		Seconds = (int)Totaltime%60;
		// The third field counts sixtieths of a second, not milliseconds: 75.5 seconds gives 30
		// and shows as 1:15:30.
		millsecounds =(int)(Totaltime*60%60);
		gametime.text = string.Empty  + Minutes+":"+ Seconds+":"+millsecounds;
	}
}
