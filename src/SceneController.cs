using System.Collections;
using UnityEngine;

/// <summary>
/// Root controller of a screen scene. It registers itself with SceneTransitionManager when the
/// scene loads and takes the model the scene was opened with; SceneTransitionManager runs its
/// transition out before the scene is left and its transition in once the scene is loaded.
/// </summary>
public class SceneController : MonoBehaviour
{
	/// <summary>The model this scene was opened with (SceneTransitionManager.CurrentSceneDM).</summary>
	protected SceneModel sceneModel;

	/// <summary>The scene's fade animator, if its root has one.</summary>
	protected Animator animFadeInOut;

	/// <summary>Music of this scene.</summary>
	public AudioClip defaultMusic;

	/// <summary>Whether the scene's music starts with the scene (set when it is to play).</summary>
	public bool startsPlayingDefaultMusic;

	public virtual void Awake()
	{
		SceneTransitionManager.RegisterSceneRoot(this);
		sceneModel = SceneTransitionManager.CurrentSceneDM;
		animFadeInOut = GetComponent<Animator>();
	}

	/// <summary>
	/// Reveals the newly loaded scene: closes a loading popup that covered the scene change, then
	/// fades the screen cover out.
	/// </summary>
	public virtual IEnumerator OnBeginTransitionIn()
	{
		if (LoadingPopupManager.playingLoadingPopUpWithFade)
		{
			yield return StartCoroutine(LoadingPopupManager.CloseLoadingPopUpWithFadeInCoroutine(true, true));
		}

		PlayDefaultMusic();

		SceneTransition.Transition transition = SceneTransitionManager.GetSceneTransition();
		transition.PlayFadeOut();
		while (!transition.IsTransitionOutComplete)
		{
			yield return null;
		}
	}

	/// <summary>
	/// Covers the screen before the scene is left (unless a loading popup already covers it).
	/// </summary>
	public virtual IEnumerator OnBeginTransitionOut()
	{
		if (LoadingPopupManager.playingLoadingPopUpWithFade)
		{
			yield break;
		}

		SceneTransition.Transition transition = SceneTransitionManager.GetSceneTransition();
		transition.PlayFadeIn(null);
		while (!transition.IsTransitionInComplete)
		{
			yield return null;
		}
	}

	/// <summary>
	/// Plays the scene's music, if it is to start with the scene.
	/// </summary>
	public void PlayDefaultMusic()
	{
		if (startsPlayingDefaultMusic && defaultMusic != null)
		{
			Singleton<AudioManager>.instance.PlayMusic(defaultMusic);
		}
	}

	/// <summary>
	/// Goes back to the previous scene.
	/// </summary>
	public virtual void OnBackButton()
	{
		SceneTransitionManager.PopScene();
	}
}
