/*
 * Moves a horse forward at Horsespeed while turning it toward the children of waypointparent,
 * taken in order. A waypoint counts as reached once it is within 20 units. After the last
 * waypoint, the horse slows to 3 and sends Run to its own scripts, then stops and sends Stoprun
 * five seconds later. Hurdle triggers change Horsespeed through Incresespeed and Decreasespeed by
 * Gamemanger's amounts. The Player object takes its speed from Ui.horsespeed instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Horsemoment : MonoBehaviour 
{
	public float Horsespeed;
	float Horserotatespeed=1;
	Transform mytransform;
	public GameObject waypointparent;
	List<Transform> waypoints = new List<Transform>();
	int currentWaypoint = 0;
	Vector3 lastPosition;
	bool trackcomplete;

	void Start()
	{
		if (gameObject.name == "Player") 
		{
			Horsespeed = Ui.horsespeed*10;
		}
		mytransform = transform;
		for (int i=0; i < waypointparent.transform.childCount; i++) 
		{
			waypoints.Add(waypointparent.transform.GetChild(i));
		}
	}

	void Update () 
	{
		//Horse move forward at its random speed
		mytransform.Translate(Vector3.forward*Horsespeed*Time.deltaTime);
		if(!trackcomplete)//Navigate Horse towards waypoints
		{
			Vector3 Targetwaypoint = waypoints[currentWaypoint].position;
			Quaternion targetrotation = Quaternion.LookRotation(Targetwaypoint-mytransform.position,Vector3.up);
			mytransform.rotation = Quaternion.Slerp(mytransform.rotation,targetrotation,Time.deltaTime*Horserotatespeed);
			NavigateTowardsWaypoint();
			// This check runs right after the index advances, so the next frame never reads past
			// the list, and trackcomplete keeps the finish coroutine from starting twice.
			if(currentWaypoint > waypoints.Count-1)
			{
				trackcomplete = true;
				StartCoroutine(Gamecomplete());
			}
		}
	}
	//Function Perform Jump result when Jump Hurdle
	public void Incresespeed()
	{
		Horsespeed += Gamemanger.gamemaner_ref.Increasespeed;
	}
	//Function Perform Hit Hurdle Result
	public void Decreasespeed()
	{
		Horsespeed -= Gamemanger.gamemaner_ref.decrasespeed;
	}
	void NavigateTowardsWaypoint()
	{
		// The waypoint is lifted to the horse's own height, so only the horizontal distance counts
		// toward the 20-unit radius.
		Vector3 relativePos = mytransform.InverseTransformPoint(new Vector3(waypoints[currentWaypoint].position.x, mytransform.position.y,waypoints[currentWaypoint].position.z));
		if(relativePos.magnitude < 20)
		{			
			currentWaypoint++;
		}
	}
	//Function Slow Horse 
	IEnumerator Gamecomplete()
	{
		Horsespeed = 3;
		gameObject.SendMessage("Run",SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(5);
		Horsespeed = 0;
		gameObject.SendMessage("Stoprun",SendMessageOptions.DontRequireReceiver);
	}
}
