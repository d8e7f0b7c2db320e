/*
 * Static table of per-horse speed and stamina values that other scripts read through
 * horsedata_ref.
 */
using UnityEngine;
using System.Collections.Generic;

public class Horsedata : MonoBehaviour 
{
	UISlider[] Horseproperties;
	public static Horsedata horsedata_ref;
	[System.Serializable]
	public class Horse 
	{
		public string name;
		[Range(0,1)]
		public float speed;
		[Range(0,1)]
		public float stamina;
	}
	public Horse[] horseproperties;
	public List<GameObject> horses = new List<GameObject>();
	void Start () 
	{
		horsedata_ref = this;
		if (horses != null) 
		{
			for (int i = 0; i < horses.Count; i++) 
			{
				Horseproperties = horses[i].GetComponentsInChildren<UISlider>();
				// Entry i of horseproperties fills horse i's first slider with speed and its
				// second slider with stamina.
				Horseproperties[0].value = horseproperties[i].speed;
				Horseproperties[1].value = horseproperties[i].stamina;
			}
		}
	}
}
