/*
 * A component whose Start method does no work.
 */
using UnityEngine;

public class RateThisApp : MonoBehaviour 
{
	
	void Start () 
	{
	
	}
}
