/*
 * Moves a camera box between two anchor poses by reparenting it under the chosen anchor and
 * tweening its local position and rotation to zero, so it settles onto that anchor and follows it
 * afterwards. The end anchor is either p1 or a runtime child object placed by projecting a screen
 * fraction into world space through the main camera. Each new move kills the running tween first,
 * and the tweens and the pause in the there-and-back sequence run on unscaled time.
 */
using System;
using System.Collections;
using Holoville.HOTween;
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    /// <summary>
    /// Only one tween is live at a time; PlayMove kills the previous one before it starts another.
    /// </summary>
    private Tweener _tweener;

    public enum POSITION
    {
        START, END

    }

    public Transform p0;
    public Transform p1;
    public float moveTime = 2.0f;
    [Tooltip("Use Screen To World instead of basic world position using P1")]
    public bool useScreenToWorld = false;


    /// <summary>
    /// Created in Awake as a child of this object; PlayMove repositions it whenever the
    /// screen-to-world end point is used.
    /// </summary>
    GameObject screenToWorldReference;

    [Range(-1.0f, 1.0f)]
    [Tooltip("Offset in X axis to move camera")]
    public float screenToWorldPercentX = 0.0f;

    [Range(-1.0f, 1.0f)]
    [Tooltip("Offset in Y axis to move camera")]
    public float screenToWorldPercentY = 0.0f;

    public float zOffset = 0.0f;

    public Tweener tweener
    {
        get { return _tweener; }
    }

    public GameObject targetCameraBox;


    /// <summary>
    /// Cached from Camera.main in Awake, so it is the camera that was tagged main at that moment.
    /// </summary>
    private Camera uiFrontCamera;
    private void Awake()
    {
        screenToWorldReference = new GameObject("ScreenToWorldReference");
        screenToWorldReference.transform.parent = this.gameObject.transform;
        screenToWorldReference.transform.position = Vector3.zero;
        screenToWorldReference.transform.rotation = new Quaternion();

        uiFrontCamera = Camera.main;
    }

    public void PlayMove(float duration = -1, POSITION targetPosition = POSITION.END)
    {
        // Killing the old tween stops two tweens from driving the same transform when moves
        // overlap.
        if (_tweener != null)
            _tweener.Kill();

        // Any negative duration, including the default -1, falls back to moveTime.
        if (duration < 0.0f)
        {
            duration = moveTime;
        }

        Transform targetTransform;

        if (targetPosition == POSITION.START)
        {
            targetTransform = p0;
        }
        else
        {
            if (useScreenToWorld)
            {
                // The percentages scale the screen size into pixel coordinates; on a 1920×1080
                // screen, X 0.5 and Y 0.25 give (960, 270), while negative values give points
                // off-screen.
                float h = Screen.height * screenToWorldPercentY;
                float w = Screen.width * screenToWorldPercentX;
                // A depth of 1 puts the point one world unit in front of the camera.
                Vector3 hit_position = uiFrontCamera.ScreenToWorldPoint(new Vector3(w, h, 1));

                float xDifference = this.gameObject.transform.position.x - uiFrontCamera.transform.position.x;
                float yDifference = this.gameObject.transform.position.y - uiFrontCamera.transform.position.y;

                // Shifting by this object's x/y offset from the camera keeps the target in the
                // same place relative to this object.
                hit_position.x += xDifference;
                hit_position.y += yDifference;
                hit_position.z = zOffset;

                screenToWorldReference.transform.position = hit_position;
                targetTransform = screenToWorldReference.transform;
            }

            else
            {
                targetTransform = p1;
            }

        }

        // Reparenting first makes the zero local pose below equal to the anchor's world pose.
        targetCameraBox.transform.parent = targetTransform;

        _tweener = HOTween.To(targetCameraBox.transform, duration,
                                               new TweenParms().Prop("localPosition", Vector3.zero)
                                               .Prop("localRotation", Quaternion.identity)
                                               .Ease(EaseType.EaseOutSine)
                                               .UpdateType(UpdateType.TimeScaleIndependentUpdate));
    }

    /// <summary>
    /// Snaps the box onto p1, or onto p0 when reversed, with no tween; a tween that is still
    /// running is not killed here.
    /// </summary>
    public void PlayInstant(bool reversed = false)
    {
        Transform targetTransform = p1;

        if (reversed)
        {
            targetTransform = p0;
        }

        targetCameraBox.transform.parent = targetTransform;
        targetCameraBox.transform.localPosition = Vector3.zero;
        targetCameraBox.transform.localRotation = Quaternion.identity;
    }


    public void PlayAndBack(float movementDuration = -1, float pauseDuration = 0.3f)
    {
        // The same duration is used for the outbound and return moves.
        StartCoroutine(PlayAndBackCoroutine(movementDuration, movementDuration, pauseDuration));
    }

    IEnumerator PlayAndBackCoroutine(float inDuration = -1, float outDuration = -1, float pauseDuration = 0.3f)
    {
        PlayMove(inDuration, POSITION.END);
        // The pause counts from the start of the outbound move; if it is shorter than that move,
        // the return PlayMove kills the outbound tween before it finishes.
        float pauseEnd = Time.realtimeSinceStartup + pauseDuration;
        while (Time.realtimeSinceStartup < pauseEnd)
            yield return null;
        PlayMove(outDuration, POSITION.START);
    }
}
