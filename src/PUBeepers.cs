/*
 * A power-up that watches the four points given by SetBeepers for nearby vehicles or map
 * obstacles. Each frame, Update tests a sphere of radius 0.5 at each point. A point that is hit is
 * marked as beeping and its sprite fill is emptied. Begin starts one looping coroutine per point,
 * which plays the beep at that point while it is marked. End clears the marks, hides the sprites
 * and disables Update. SetBeepers must run before Begin, because Update reads _positions.
 */
using System.Collections;
using UnityEngine;
public class PUBeepers 
	: PowerUp<PUBeepers>
{
	const float	RAY_DISTANCE	= 2f;
	const float	DIST_TO_BEEP_X 	= 0.3f;
	const int 	NUM_BEEPERS 	= 4;
	const float SPHERE_RADIUS 	= 0.5f;
	/// <summary>
	/// The overlap check only sees vehicles and map obstacles.
	/// </summary>
	const int 	MASK 			= GameManager.LM_VEHICLE | GameManager.LM_MAP_OBSTACLE;
	const int 	BEEPER_DURATION = 50000;

	BC[] 	_bcs;
	float[] _time;
	bool[] 	_doUpdate;

	Transform[] _positions;

	[SerializeField]
	AudioClip 	_beep;
	
	[SerializeField]
	UISprite[] 	_sprites;

	/// <summary>
	/// Arrays are sized NUM_BEEPERS. _positions and _sprites must hold at least that
	/// many entries.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		Duration = BEEPER_DURATION;
		_time = new float[NUM_BEEPERS];
		_doUpdate = new bool[NUM_BEEPERS];
		_bcs = new BC[NUM_BEEPERS];
	}

	public void SetBeepers(Transform[] positions)
	{
		_positions = positions;
	}

	public override void Begin()
	{
		enabled = true;
	
		for (var i = 0; i < NUM_BEEPERS; i++)
		{
			_sprites[i].alpha = 1;
			BCManager.Begin(ref _bcs[i], CR_RunBeepers(i), this, "Beepers " + i);
		}
	}

	IEnumerator CR_RunBeepers(int i)
	{
		while (true)
		{
            Debug.Log("Tick: " + i + " " + _time[i]);
            if (_doUpdate[i])
				AudioSource.PlayClipAtPoint(_beep, _positions[i].position);

			// Waits _time[i] plus 0.25 s. After any hit _time[i] is 0.25, so a beeping point
			// sounds about every half second; before the first hit the loop runs every 0.25 s.
			yield return new WaitForSeconds(_time[i] + (0.25f));
		}
		// ReSharper disable once FunctionNeverReturns
	}


	public override void End()
	{
		base.End();
		for (var i = 0; i < NUM_BEEPERS; i++)
		{
			_doUpdate[i] = false;
			_sprites[i].alpha = 0;
         
		}
        enabled = false;
    }


	void Update()
	{
		for (var i = 0; i < NUM_BEEPERS; i++)
		{
			var hit = Physics.OverlapSphere(_positions[i].position, SPHERE_RADIUS, MASK).Length > 0 ;
		
			if(hit)
			{
				_doUpdate[i] = true;
				_time[i] = 0.25f;
				_sprites[i].fillAmount = 0;
			}
			else
			{
				_doUpdate[i] = false;
				_sprites[i].fillAmount = 1;
			}
		}
	}
}
