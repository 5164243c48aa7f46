/*
 * Owns the live wave markers: it instantiates them from a prefab under itself, keeps them in a
 * list, tracks which one holds the preview, and destroys them per wave or one at a time. Any tap
 * end hides the preview unless the tutorial waits for the confirm tap, and call-early rewards
 * float up from the marker.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class WaveMarkerUI : DisposableSingleton<WaveMarkerUI> {

    public GameObject extraCreditsContainer;
    public UILabel extraCreditsLabel;

    public Transform waveMarkerDisplayPrefab;
    public List<WaveMarkerDisplay> waveMarkers;

    public WavePreviewController wavePreview;

    WaveMarkerDisplay _waveMarkerWithPreview;
    public WaveMarkerDisplay waveMarkerWithPreview {
        get {
            return _waveMarkerWithPreview;
        }
        // The old holder loses preview and check mark first, then the new one gets its check mark,
        // the panel is shown only for a non-null holder, and isShowingPreview is set last so the
        // new holder's pulse stops. Assigning null restarts the old holder's pulse and hides the
        // panel.
        set {
            if(_waveMarkerWithPreview != null) {
                _waveMarkerWithPreview.isShowingPreview = false;
                _waveMarkerWithPreview.ShowCheckMark = false;
            }

            _waveMarkerWithPreview = value;

            if(_waveMarkerWithPreview != null) 
                _waveMarkerWithPreview.ShowCheckMark = true;

            wavePreview.gameObject.SetActive(_waveMarkerWithPreview != null);

            if(_waveMarkerWithPreview != null)
                _waveMarkerWithPreview.isShowingPreview = true;
        }
    }

    void Start() {
        // The list is created here, so markers can be added only after Start has run.
        waveMarkers = new List<WaveMarkerDisplay>();
        DisposableSingleton<InputManager>.instance.onEndTap += HidePreview;
    }

    private void HidePreview() {
        // TutorialState
        if (!TutorialState.IsDone) {
            if (TutorialState.currentStep == TutorialState.Step.MissionA_ConfirmTapFirstWave ||
                TutorialState.currentStep == TutorialState.Step.MissionB_ConfirmTapFirstWave) {
                Log.Debug("Hide wave preview blocked for tutorial");
                return;
            }
        }       
        waveMarkerWithPreview = null;
    }

    public void CreateWaveMarkerDisplay(Subwave subwave, bool isFirstWave, Faction faction) {
        Transform instance = (Instantiate(waveMarkerDisplayPrefab) as Transform);
        WaveMarkerDisplay markerDisplay = instance.gameObject.GetComponent<WaveMarkerDisplay>();
        waveMarkers.Add(markerDisplay);
        markerDisplay.transform.parent = transform;
        markerDisplay.transform.localScale = Vector3.one;
        markerDisplay.transform.localPosition = Vector3.zero;

        markerDisplay.Configure(subwave, isFirstWave, faction);

        markerDisplay.isShowingPreview = false;
    }

    public void RemoveWaveMarkers(Wave wave) {

        // Hides the preview whichever wave holds it, then walks the list backwards so removals do
        // not shift entries still to be visited.
        HidePreview();

		for (int i = waveMarkers.Count - 1; i >= 0; i--) {
            WaveMarkerDisplay waveMarker = waveMarkers[i];

            if(wave != waveMarker.subwave.wave) {
                continue;
            }

            Destroy(waveMarker.gameObject);
            waveMarkers.Remove(waveMarker);
        }
    }

    public void RemoveWaveMarker(WaveMarkerDisplay waveMarker) {

        // Markers not in the list are logged and ignored; the preview is hidden only when this
        // marker holds it.
        if(!waveMarkers.Contains(waveMarker)) {
            Log.Warning("RemoveWaveMarker: waveMarker not found");
            return;
        }

        if(waveMarker == waveMarkerWithPreview)
            HidePreview();

        Destroy(waveMarker.gameObject);
        waveMarkers.Remove(waveMarker);
    }

    /// <summary>
    /// Moves the label to pos, tweens it 50 units up in local space over one second, and hides it
    /// when done.
    /// </summary>
    public void ShowExtraCredits(int extraCredits, Vector3 pos) {

        extraCreditsLabel.SetLocalizationParameters(new object[] { extraCredits });

        extraCreditsContainer.transform.position = pos;
        extraCreditsContainer.SetActive(true);

        HOTween.To(extraCreditsContainer.transform, 1, new TweenParms().Prop(
            "localPosition", extraCreditsContainer.transform.localPosition + 50 * Vector3.up).OnComplete(() => { extraCreditsContainer.SetActive(false); }));
    }

}
