/*
 * Spins the marker around its vertical axis and keeps it Gap above the hip's local height, leaving
 * x and z where they were placed.
 */
using UnityEngine;

public class Palyerindicator : MonoBehaviour {
	public float rotationspeed;
	Vector3 pos;
	Transform mytrans;
	public Transform hip;
	public float Gap;
	void Start () 
	{
		pos = transform.localPosition;
		mytrans = transform;
	}
	void Update () 
	{
		mytrans.Rotate(Vector3.up*rotationspeed*Time.deltaTime);
		pos.y = hip.localPosition.y + Gap;
		mytrans.localPosition = pos;
	}
}
