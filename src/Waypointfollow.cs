using UnityEngine;
using System.Collections.Generic;

public class Waypointfollow : MonoBehaviour {

	public GameObject waypointparent;
	public List<Transform> waypoints = new List<Transform>();
	public float speed;
	public int wayindex = 1;
	public float waydistance;
	public float distance;
	public int currentWaypoint;
	public float inputSteer;
	public float inputTorque;
	// Use this for initialization
	void Start () {
	// Runners visit waypoints in the child order under waypointparent, and start over after the last.
	for (int i = 0 ; i < waypointparent.transform.childCount; i++) {
				waypoints.Add (waypointparent.transform.GetChild (i));
		}
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 Targetwaypoint = waypoints[currentWaypoint].position;
		Quaternion newrotation =  Quaternion.LookRotation(Targetwaypoint - transform.position,Vector3.up);

		// Turns by Time.deltaTime * speed of the remaining angle each frame, so a higher speed
		// turns faster.
		transform.rotation = Quaternion.Slerp(transform.rotation, newrotation,Time.deltaTime * speed);  
		NavigateTowardsWaypoint ();
	}


	void GetWaypoints()
	{
		
	}

	void NavigateTowardsWaypoint()
	{
		// Target is flattened to the runner's height, so only horizontal distance counts toward
		// the 0.05 reach radius.
		Vector3 relativePos = transform.InverseTransformPoint(new Vector3 (waypoints [currentWaypoint].position.x,transform.position.y,waypoints [currentWaypoint].position.z));
		if (relativePos.magnitude < 0.05f) {
			currentWaypoint = (currentWaypoint + 1) % waypoints.Count;
		}
	}
}
