/*
 * On the first Player contact, makes the hurdle a physics body, pushes it forward with a force of
 * 200–400, and destroys it two seconds later.
 */
using UnityEngine;

public class Hurdleseffect : MonoBehaviour {
	bool once;
	void OnTriggerEnter(Collider hit)
	{
		if (hit.collider.tag == "Player" && !once) 
		{
			rigidbody.isKinematic = false;
			
			Debug.Log("HIT");
			rigidbody.AddForce(transform.forward*Random.Range(200,400));
			Destroy(gameObject,2);
			once = true;
		}
	} 
}
