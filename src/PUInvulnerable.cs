using UnityEngine;

public class PUInvulnerable : PowerUp<PUInvulnerable>
{
	/// <summary>
	/// Static, so one flag is shared by every reader. End clears it.
	/// </summary>
	public static bool Invulnerable { get; private set; }

	protected override void Awake()
	{
		base.Awake();
		//Just blah blah the same as default, but if different power ups vary in duration this must be set
		Duration = 10000;
	}

	public override void Begin()
	{
		Invulnerable = true;
	}

	public override void End()
	{
		Invulnerable = false;
	}
}
