using UnityEngine;

/// <summary>
/// Holds the vehicles of the scene: a GameObject whose children are the cars.
/// </summary>
public class VehicleSorter : ALRORIOSingleton<VehicleSorter>
{
    [SerializeField]
    GameObject _vehicles;

    public void LoadCars(GameObject vehicles)
    {
        _vehicles = vehicles;
    }

    /// <summary>
    /// Hides every second car; CarsRestoreHalf shows them again.
    /// </summary>
    public void CarsCutHalf()
    {
        SetEverySecondCarActive(false);
    }

    public void CarsRestoreHalf()
    {
        SetEverySecondCarActive(true);
    }

    void SetEverySecondCarActive(bool active)
    {
        for (var i = 1; i < _vehicles.transform.childCount; i += 2)
            _vehicles.transform.GetChild(i).gameObject.SetActive(active);
    }
}
