/*
 * Keeps the settings screen's four toggles (music, sound effects, vibration and high-end visual
 * effects) in step with the managers that own those settings. Once initialization reaches the
 * online-ready state, UpdateGeneralUI copies each manager value into its slider and refreshes
 * every label. Each toggle has a pair of handlers: the ...Click one flips its slider between 0 and
 * 1, and the ...OnOff one writes the slider value back to its manager and relabels. Labels read
 * the manager rather than the slider, so they show the value that was actually stored.
 */
using UnityEngine;

public class AudioVibrationController : MonoBehaviour {

	public UISlider musicSlider;
	public UILabel musicLabel;

	public UISlider audioSlider;
	public UILabel audioLabel;

	public UISlider vibrationSlider;
	public UILabel vibrationLabel;

	public UISlider useHighEndVfxSlider;
	public UILabel useHighEndVfxLabel;

	/// <summary>
	/// Lets the first OnVibrationOnOff call store the setting without a test vibration; every later
	/// call vibrates once after storing.
	/// </summary>
	private bool avoidFirstVibrate = true;
	
	void Start()
	{
		// UpdateGeneralUI runs only once the online-ready state is reached, so the sliders are not
		// filled from the managers before then.
		InitializationManager.instance.ExecuteOnState(InitializationManager.State.OnlineReady, UpdateGeneralUI);
	}
	
	private void UpdateGeneralUI()
	{
		// update sliders
		musicSlider.value = AudioManager.instance.MusicVolume;
		audioSlider.value = AudioManager.instance.SfxVolume;
		useHighEndVfxSlider.value = VfxManager.instance.IsHighEndGraphicsEnabled ? 1 : 0;
		// Boolean settings map to 0 or 1, so their sliders always sit at one end.
		vibrationSlider.value = VibrationManager.instance.IsEnabled ? 1 : 0;

		// update labels (also updates the visuals)
		UpdateMusicUI();
		UpdateAudioUI();
		UpdateHighEndVfxUI();
		UpdateVibrationUI();
	}
	
	public void OnMusicOnOffClick()
	{
		// revert from 1 slider increment
		musicSlider.value = (musicSlider.value == 0) ? 1 : 0;
	}

	public void OnMusicOnOff()
	{
		// The raw slider value becomes the volume, so a fractional slider position gives a
		// fractional volume; the label counts any value above 0 as on.
		AudioManager.instance.MusicVolume = musicSlider.value;
		UpdateMusicUI();
	}
	
	private void UpdateMusicUI()
	{
		if (AudioManager.instance.MusicVolume > 0)
		{
			musicLabel.text = AppLocalization.instance.Get("Settings_MusicOn");
		}
		else
		{
			musicLabel.text = AppLocalization.instance.Get("Settings_MusicOff");
		}
	}

	public void OnAudioOnOffClick()
	{
		// revert from 1 slider increment
		audioSlider.value = (audioSlider.value == 0) ? 1 : 0;
	}

	public void OnAudioOnOff()
	{
		AudioManager.instance.SfxVolume = audioSlider.value;
		UpdateAudioUI();
	}

	private void UpdateAudioUI()
	{
		if (AudioManager.instance.SfxVolume > 0)
		{
			audioLabel.text = AppLocalization.instance.Get("Settings_AudioOn");
		}
		else
		{
			audioLabel.text = AppLocalization.instance.Get("Settings_AudioOff");
		}
	}

	public void OnVibrationOnOffClick()
	{
		// revert from 1 slider increment
		vibrationSlider.value = (vibrationSlider.value == 0) ? 1 : 0;
	}

	public void OnVibrationOnOff()
	{
		// Any slider value above 0 counts as enabled.
		VibrationManager.instance.IsEnabled = (vibrationSlider.value > 0);

		if (avoidFirstVibrate)
		{
			avoidFirstVibrate = false;
		}
		else
		{
			VibrationManager.instance.Vibrate();
		}

		UpdateVibrationUI();
	}

	private void UpdateVibrationUI()
	{
		if (VibrationManager.instance.IsEnabled)
		{
			vibrationLabel.text = AppLocalization.instance.Get("Settings_On");
		}
		else
		{
			vibrationLabel.text = AppLocalization.instance.Get("Settings_Off");
		}
	}

	public void OnHighEndVFXOnOffClick()
	{
		useHighEndVfxSlider.value = (useHighEndVfxSlider.value == 0) ? 1 : 0;
	}

	public void OnHighEndVfxOnOff()
	{
		VfxManager.instance.IsHighEndGraphicsEnabled = (useHighEndVfxSlider.value > 0);
		UpdateHighEndVfxUI();
	}

	private void UpdateHighEndVfxUI()
	{
		if (VfxManager.instance.IsHighEndGraphicsEnabled)
		{
			useHighEndVfxLabel.text = AppLocalization.instance.Get("Settings_On");
		}
		else
		{
			useHighEndVfxLabel.text = AppLocalization.instance.Get("Settings_Off");
		}
	}
}
