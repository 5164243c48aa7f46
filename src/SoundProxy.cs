using System.Collections;
using UnityEngine;

/// <summary>
/// Holds a sound loaded at run time (through AssetBundleManager) as audioClip.
/// </summary>
public class SoundProxy : MonoBehaviour
{
	/// <summary>The loaded sound, or null until one is loaded (or when loading failed).</summary>
	public AudioClip audioClip;

	/// <summary>
	/// Loads the sound assetName of bundle bundleId (-1: not in a bundle); with playOnLoad it is
	/// played once as an effect when loaded.
	/// </summary>
	public IEnumerator ChangeAssetCoroutine(string assetName, int bundleId, bool playOnLoad)
	{
		audioClip = null;
		AsyncResult<Object> result = Singleton<AssetBundleManager>.instance.LoadAsset(assetName, bundleId);
		yield return StartCoroutine(result.WaitForCompletition());

		audioClip = result.value as AudioClip;
		if (audioClip == null)
		{
			Log.Warning(this, "SoundProxy: asset {0} (bundle {1}) is not a sound", assetName, bundleId);
			yield break;
		}
		if (playOnLoad)
		{
			Singleton<AudioManager>.instance.PlaySfx(audioClip);
		}
	}
}
