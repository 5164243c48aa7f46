using UnityEngine;
using System;

/// <summary>
/// Plays an intro animation with its own cameras and restores the main camera, music and a viewed
/// flag once it is skipped.
/// </summary>
public class SkipAnimation : MonoBehaviour {

    public static string skippedMainIntro = "skippedMainIntro";

    public SceneController sceneController;
    public AudioClip BgmToPlay;
    public Animation animToSkip;
    public Camera mainCamera;
    public Camera OrthoAnimCamera;
    public Camera PerspectiveAnimCamera;

    private AudioClip previousAudio;

	public void OnBackButton()
    {
        SkipAnim();
    }

    public void PlayBgm()
    {
        Singleton<AudioManager>.instance.PlayMusic(BgmToPlay);
    }

    public void PlayAnim()
    {
        // Remember the music that was playing so SkipAnim can resume it; the intro itself runs
        // silent.
        previousAudio = Singleton<AudioManager>.instance.playingMusic;
        Singleton<AudioManager>.instance.PlayMusic(null);

        // Rewind before activating so a replay starts from the first frame.
        animToSkip.Rewind();
        gameObject.SetActive(true);
        animToSkip.Play();

        mainCamera.gameObject.SetActive(false);
    }

    public void SkipAnim()
    {
        animToSkip.Stop();

        DisableGameObjects();

        SaveIntroAsViewed();

        // With nothing to resume, fall back to the scene's default music, which is only possible
        // when a sceneController is assigned.
        if (previousAudio != null)
        {
            Singleton<AudioManager>.instance.PlayMusic(previousAudio);
        }
        else if (sceneController != null)
            {
                sceneController.startsPlayingDefaultMusic = true;
                sceneController.PlayDefaultMusic();
            }
    }

    public void DisableGameObjects()
    {
        OrthoAnimCamera.gameObject.SetActive(false);
        PerspectiveAnimCamera.gameObject.SetActive(false);

        mainCamera.gameObject.SetActive(true);
        
        gameObject.SetActive(false);
    }

    private void SaveIntroAsViewed() {
        KeyValueStorage tutorialStorage = KeyValueStorage.Instance(KeyValueStorage.Storage.TUTORIAL);
        // The flag is written only once; later skips leave the stored value untouched.
        if (!tutorialStorage.Contains(SkipAnimation.skippedMainIntro)) {
            tutorialStorage.SetValueAsync (SkipAnimation.skippedMainIntro, true);
        } 
    }               
} // class SkipAnimation
