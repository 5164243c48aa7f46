using UnityEngine;
using System.Collections;

/// <summary>
/// Component that control and uses some Notifier configurations to displays an image in a especific and configured position
/// </summary>
public class HpChangeNotifier : MonoBehaviour
{
    #region enums
    public enum NotifierPosition
    {
        Ground,
        Center,
        Head
    }

    public enum HpChangeType
    {
        Damage,
        Heal
    }
    #endregion

    #region Attribuutes
    /// <summary>
    /// Label that shows the change in health.
    /// </summary>
    public UILabel damageText;	
	
    /// <summary>
    /// Initial position where the image will be displayed, above the player character "Head", the "Center" of the character or in the "ground" 
    /// </summary>
    public NotifierPosition initialPositionType;

    private Vector3 initialPosition;
    private Vector3 finalPosition;

    /// <summary>
    /// The initial position factor to apply on top of the character position
    /// </summary>
    [Range(0, 2)]
    public float initialPositionFactor = 1f;

    /// <summary>
    /// The final position factor to apply on top of the character position
    /// </summary>
    [Range(0, 2)]
    public float finalPositionFactor = 1f;

    /// <summary>
    /// Duration of the move and fade animation, after which the notifier destroys itself
    /// </summary>
    public float timeToSelfDestruct = 2.0f;

    [Tooltip("Valid Format for use with String.Format method, applied to hpChange text")]
    public string hpChangeFormat = "N1";
    #endregion

    /// <summary>
    /// Configure the position and rotation.
    /// </summary>
    /// <param name="applier">The entity that caused the change</param>
    /// <param name="target">The target character</param>
    /// <param name="rawChange">The change in health</param>
    /// <param name="changeType">Type of change in health</param> 
    /// <param name="isCritic">If damage precent was critic, used to set the text color</param> 
    public void Configure(InteracterEntity applier, CharacterEntity target, float rawChange, HpChangeType changeType, bool isCritic = false)
    {
        // hpChangeFormat must be a valid numeric format string; with "N1" a change of 12.345 shows
        // as "12.3".
        damageText.text = rawChange.ToString(hpChangeFormat);

        // Critical damage is red, normal damage white, heals green; the sign of rawChange does not
        // affect the colour.
        switch (changeType)
        {
            case HpChangeType.Damage:
                if (isCritic)
                {
                    damageText.color = Color.red;
                }
                else
                {
                    damageText.color = Color.white;
                }
                break;

            case HpChangeType.Heal:
                damageText.color = Color.green;
                break;
        }

        // Ground and Center both start at the target's own position; only Head is raised.
        initialPosition = target.transform.position;

        // If initial position is in the top of the object, overwrite Y value accordingly
        if (initialPositionType == NotifierPosition.Head)
        {
            // entityRadius * 2 acts as the full height, e.g. radius 0.5, factor 1.5,
            // distanceFromGround 0 gives a lift of 1.5.
            initialPosition.y += (target.entityRadius * 2 * initialPositionFactor) + target.distanceFromGround;
        }

        initialPosition = VectorUtils.GetEntityPosition3D(initialPosition);

        // Set the final position considering the objectTransform position and the finalPositionFactor with the HeightBoost of the entity as the Y axis
        finalPosition = target.transform.position;
        // The end point is always raised, whatever initialPositionType is.
        finalPosition.y += (target.entityRadius * 2 * finalPositionFactor) + target.distanceFromGround;

        finalPosition = VectorUtils.GetEntityPosition3D(finalPosition);
        StartCoroutine(Show());
    }

    /// <summary>
    /// Display the notifier coroutine.
    /// </summary>
    public IEnumerator Show()
    {
        transform.position = initialPosition;

        Holoville.HOTween.Tweener positionTweener = Holoville.HOTween.HOTween.To(transform, timeToSelfDestruct, "position", finalPosition);
		Holoville.HOTween.Tweener alphaTweener = Holoville.HOTween.HOTween.To(damageText, timeToSelfDestruct, "alpha", 0);
		
		// Destroy only after both tweens complete so neither keeps animating a destroyed object.
		while(!positionTweener.isComplete || !alphaTweener.isComplete)
		{
			yield return null;
		}
		
		Destroy(gameObject);
    }
}
