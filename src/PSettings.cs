/*
 * Binds the volume and quality sliders to the audio listener volume and the quality level,
 * updating their labels and tinting their titles. Start registers both handlers and runs each
 * once, so the labels and settings match the sliders' starting values.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class PSettings
	: GuiALRORIO<PSettings>
{
	[SerializeField] UILabel 	_volumeLabel;
	[SerializeField] UILabel 	_volumeSliderLabel;
	[SerializeField] UISlider 	_volumeSlider;

	[SerializeField] UILabel 	_qualityLabel;
	[SerializeField] UILabel 	_qualitySliderLabel;
	[SerializeField] UISlider 	_qualitySlider;

	void Start()
	{
		_volumeSlider.onChange.Add(new EventDelegate(OnVolumeSliderChange));
		_qualitySlider.onChange.Add(new EventDelegate(OnQualitySliderChange));

		OnVolumeSliderChange();
		OnQualitySliderChange();
	}

	void OnVolumeSliderChange()
	{
		_volumeSliderLabel.text = _volumeSlider.value > 0
			? Mathf.RoundToInt(_volumeSlider.value*100).ToString()
			: "Off";

		AudioListener.volume = _volumeSlider.value;
		TweenColor.Begin(_volumeLabel.gameObject, 1, _volumeSlider.value > 0 ? Color.white : Color.red);
	}

	void OnQualitySliderChange()
	{
		// Maps the 0..1 slider value to a step index. With 4 steps, a value of 0.67 gives
		// round(0.67*3) = 2, which is shown as 3.
		var value = Mathf.RoundToInt(_qualitySlider.value * (_qualitySlider.numberOfSteps - 1));

		//Offs the labels to read as 1-4
		_qualitySliderLabel.text = (value + 1).ToString();
		QualitySettings.SetQualityLevel(value);
		TweenColor.Begin(_qualityLabel.gameObject, 1, Color.Lerp(Color.red, Color.green, _qualitySlider.value));
	}
}
