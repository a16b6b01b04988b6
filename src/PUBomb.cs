using System.Collections;
using System.Linq;
using UnityEngine;

public class PUBomb 
	: PowerUp<PUBomb>
{	
	const float BOMB_RADIUS 			= 8;
	const float BOMB_FORCE 				= 10000;
	const float BOMB_UPWARDS 			= 3;
	const int 	BOMB_TIMES 				= 30;
	const int 	BOMB_TARGET_LAYER 		= GameManager.LM_VEHICLE;
	
	protected override void Awake()
	{
		base.Awake();
		Duration = 30000;
	}

	public override void Begin()
	{
		StartCoroutine(CR_Bomb());
	}

	/// <summary>
	/// Pushes every vehicle rigidbody within 8 units of the player once a second, 30 times.
	/// Colliders without a rigidbody are skipped.
	/// </summary>
	static IEnumerator CR_Bomb()
	{
		for (var i = 0; i < BOMB_TIMES; i++)
		{
			var pop = from hit in Physics.OverlapSphere(Player.I.ThisT.position, BOMB_RADIUS, BOMB_TARGET_LAYER) 
			          select hit.rigidbody 
			          into hitRigid 
			          where hitRigid != null 
			          select hitRigid;
			
			foreach(var rigid in pop)
				rigid.AddExplosionForce(BOMB_FORCE, Player.I.ThisT.position, BOMB_RADIUS, BOMB_UPWARDS);

			yield return new WaitForSeconds(1);
		}
	}
}
