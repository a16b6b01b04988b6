/// <summary>
/// A power-up with a duration of 30000 that halves the cars through VehicleSorter on Begin and
/// restores them on End.
/// </summary>
public class PUHalfCars 
	: PowerUp<PUHalfCars>
{
	protected override void Awake()
	{
		base.Awake();
		Duration = 30000;
	}

	public override void Begin()
	{
		VehicleSorter.I.CarsCutHalf();
	}

	public override void End()
	{
		VehicleSorter.I.CarsRestoreHalf();
	}
}
