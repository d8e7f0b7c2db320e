using UnityEngine;
//Place it at horse front at half height.
public class Frontdection : MonoBehaviour {
	Aihorse aihourse;
	void Start () 
	{
		aihourse = transform.parent.GetComponent<Aihorse>();
	}

	void OnTriggerEnter(Collider hit)
	{
		if (hit.collider.tag == "hurdles") 
		{
			// A hurdle seen ahead makes the AI roll its collider height before its body reaches
			// the hurdle.
			aihourse.Prepareforjump();
		}
	}
}
