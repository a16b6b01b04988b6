/*
 * Turns this object to face a spot found by name, once GetTargetSpot has been called.
 */
using UnityEngine;

public class LookAtTargetSpot
	: ALRORIOSingleton<LookAtTargetSpot>
{
	public GameObject 	_targetSpot;
	float 				distance;
	
	void Start () 
	{
	
	}
	
	public void GetTargetSpot()
	{
		_targetSpot = GameObject.Find("TargetSpot[S]");
	}
	
	void Update () 
	{
		if(_targetSpot == null)
			return;
			
		distance = Vector3.Distance(transform.position, _targetSpot.transform.position);
		// Within 5 units it stops turning and keeps its last facing.
		if(distance > 5)
			transform.LookAt(_targetSpot.transform.position);
	}
}
