/*
 * Ties a particle system to the mini-game clock, registering for time-scale changes under its
 * instance ID in Awake and removing that same ID in OnDestroy. A scale of 0 pauses the system. Any
 * other scale resumes it if paused and sets the playback speed, so 0.5 plays at half speed.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class MiniGameShurikenParticlesTimeUpdater : MonoBehaviour {

    private ParticleSystem pSystem;
    public bool simulate;
    public bool updateChildren;

    private void Awake() {
        pSystem = GetComponent<ParticleSystem>();
        Singleton<MiniGameRealTime>.instance.AddTimeScaleChangeReceiver(GetInstanceID(), HandleonTimeScaleChanged);
    }

    private void HandleonTimeScaleChanged(float currentTimeScale) {
        if (!simulate && pSystem == null) {
            return;
        }
        if (currentTimeScale == 0f) {
            pSystem.Pause();
        } else {
            if (pSystem.isPaused) {
                pSystem.Play(updateChildren);
            }
            pSystem.playbackSpeed = currentTimeScale;
        }
    }

    /// <summary>
    /// With simulate set, each frame drives the system to the mini-game clock's time instead of its
    /// own.
    /// </summary>
    private void Update() {
        if (!simulate || pSystem == null) {
            return;
        }
        pSystem.Simulate(Singleton<MiniGameRealTime>.instance.time, updateChildren);
        pSystem.Play();
    }

    private void OnDestroy() {
        Singleton<MiniGameRealTime>.instance.RemoveTimeScaleChangeReceiver(GetInstanceID());
    }
}
