using UnityEngine;

public class HelicopterRotar : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// 750 degrees per second about the local Y axis; scaling by deltaTime keeps the speed
		// independent of frame rate.
		transform.Rotate(0, 750f*Time.deltaTime, 0);
	}
}
