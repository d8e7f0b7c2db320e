using UnityEngine;
using System.Collections;

/// <summary>
/// Holds each splash for Leveltime seconds, then loads the next scene by build index. The last
/// scene in the build has none.
/// </summary>
public class Loadlevel : MonoBehaviour 
{
	public float Leveltime=1f;
	void Start () 
	{
		StartCoroutine(loadlevel());	
	}
	//Each screen (splash) need a time hold, so load level after a few second
	IEnumerator loadlevel()
	{
		yield return new WaitForSeconds(Leveltime);
		Application.LoadLevel(Application.loadedLevel+1);
	}
}
