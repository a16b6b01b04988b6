/*
 * Tracks three asset bundle loaders for the map, vehicles and player on a splash page. Every frame
 * it redraws each loader's label colour, slider and percent text. Once all three report a Progress
 * of at least 100, it fades in the menu, fades itself out and disables its Update. The vehicles
 * loader is created only in GetMapSuccess, after the map loader hands back its object. The loaded
 * vehicle object is then instantiated and passed to VehicleSorter.
 */
using UnityEngine;

public class PSplash
	: GuiALRORIO<PSplash>
{
	[SerializeField]
	UILabel _mapLabel, _playerLabel, _vehiclesLabel;
	[SerializeField]
	UILabel _vehiclesThumbLabel, _playerThumbLabel, _mapThumbLabel;

	[SerializeField]
	UISlider _vehiclesSlider, _playerSlider, _mapSlider;

	InstantiateAssetBundle _mapLoader, _playerLoader, _vehiclesLoader;
	
	void Start()
	{
	}

	void GetMapSuccess(GameObject mapGo)
	{
		_vehiclesLoader = new InstantiateAssetBundle("Asset_Vehicles", GetVehiclesSuccess, null);
	}
	
	void GetVehiclesSuccess(GameObject carsGo)
	{
		VehicleSorter.I.LoadCars((GameObject)Instantiate(carsGo));
	}
	
	static void GetPlayerSucess(GameObject playerGo)
	{
	}
	
	void OnMovieEnd()
	{
		enabled = false;
		GuiManager.I.FadeInAShitTone(PMenu.PT, PSettings.PT);
	}
	
	void Update()
	{
		UpdateProgress(_mapLoader, ref _mapLabel, ref _mapSlider, ref _mapThumbLabel);
		UpdateProgress(_vehiclesLoader, ref _vehiclesLabel, ref _vehiclesSlider, ref _vehiclesThumbLabel);
		UpdateProgress(_playerLoader, ref _playerLabel, ref _playerSlider, ref _playerThumbLabel);

		//Wait Until 100%
		if ((_playerLoader != null && _playerLoader.Progress >= 100) &&
			(_vehiclesLoader != null && _vehiclesLoader.Progress >= 100) &&
			(_mapLoader.Progress >= 100))
		{
			PMenu.PT.FadePanelIn(PanelTween.TRANSITION_SPEED);
			PSplash.PT.FadePanelOut(PanelTween.TRANSITION_SPEED);
			enabled = false;
		}
	}

	void UpdateProgress(InstantiateAssetBundle loader,ref UILabel label, ref UISlider slider, ref UILabel thumbLabel)
	{
		if(loader == null)
		{
			label.color = Color.red;
			slider.value = 0;
		}
		else
		{
			// Lerp clamps its factor to 0..1, so a finished loader, whose Progress is 100, shows
			// as plain green.
			label.color = Color.Lerp(Color.red, Color.green, loader.Progress);
			slider.value = loader.Progress;
		}

		thumbLabel.text = Mathf.RoundToInt(slider.value*100).ToString();
	}
}
