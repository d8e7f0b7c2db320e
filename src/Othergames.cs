/*
 * Opens external links. Each button method opens a fixed index of links, so the list needs four
 * entries, and clicking this object's collider opens url.
 */
using UnityEngine;
using System.Collections.Generic;
public class Othergames : MonoBehaviour 
{
	public string url;
	public List<string> links = new List<string>() ;
	public void Baseball()
	{
		Application.OpenURL(links[0]);
	}
	public void Ultimateracer()
	{
		Application.OpenURL(links[1]);
	}
	public void electricsparks()
	{
		Application.OpenURL(links[2]);
	}
	public void Mazegame()
	{
		Application.OpenURL(links[3]);
	}
	void OnMouseDown()
	{
		Application.OpenURL(url);
		Debug.Log("press");
	}
}
