/*
 * Editor helper for laying out waypoints. One context menu command appends every child to the list
 * and renames it to its index, and another clears the list. Gizmos draw a sphere at each point and
 * lines joining them in order, with the last point joined back to the first.
 */
using UnityEngine;
using System.Collections.Generic;
public class TestCode : MonoBehaviour 
{
	public List<Transform> waypoints;
	public Color waypointColor = Color.yellow;
	public float radius = 1;
	[ContextMenu("Add Points")]
	void AddPoints()
	{
		for (int i = 0; i < transform.childCount; i++) 
		{
			waypoints.Add(transform.GetChild(i));
			waypoints[i].name = string.Empty + i;
		}
	}
	[ContextMenu("Clear list")]
	void Clearlist()
	{
		waypoints.Clear();
	}	
	void OnDrawGizmos()
	{
		if (waypoints.Count > 0) 
		{
			Gizmos.color = waypointColor;
			
			foreach (Transform waypoint in waypoints) 
			{
				Gizmos.DrawSphere(waypoint.position, radius);
			}
			
			for (int i = 0; i < waypoints.Count; i++) 
			{
				if(i < waypoints.Count-1 )
				{
					Gizmos.DrawLine(waypoints[i].position, waypoints[i+1].position);
				}
				else
				{
					// For the last index, this draws the closing segment back to the first
					// waypoint.
					Gizmos.DrawLine(waypoints[ waypoints.Count-1].position, waypoints[0].position);
				}
			}
		}
	}
}
