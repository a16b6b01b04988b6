/*
 * Explodes on contact with anything not tagged Floor by spawning the explosion prefab.
 */
using UnityEngine;

public class Mine : MonoBehaviour {

	public GameObject explosion;

	public void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag != "Floor") {
			Instantiate(explosion, transform.position, Quaternion.identity);		
			// The mine is moved far off rather than destroyed.
			transform.position = new Vector3(1000, 1000, 1000);		
		}
	}
}
