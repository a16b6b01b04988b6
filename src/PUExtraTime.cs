using UnityEngine;

public class PUExtraTime
	: PowerUp<PUExtraTime>
{
	public float TimeBonus { get; set; }

	protected override void Awake()
	{
		// Duration is null here, unlike the power-ups that set a millisecond-style value.
		base.Awake();
		//Just blah blah the same as default, but if different power ups vary in duration this must be set
		Duration = null;
	}

	public override void Begin()
	{
	}
}
