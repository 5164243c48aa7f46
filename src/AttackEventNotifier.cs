using System.Collections;
using UnityEngine;

/// <summary>
/// Component that control and uses some Notifier configurations to displays an image in a especific and configured position
/// </summary>
public class AttackEventNotifier : MonoBehaviour
{
    #region enums
    public enum NotifierPosition
    {
        Ground,
        Center,
        Head
    }
    #endregion

    #region Attribuutes
    /// <summary>
    /// Notifier label.
    /// </summary>
    public UILabel label;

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
    #endregion

    /// <summary>
    /// Configure the position and rotation.
    /// </summary>
    /// <param name="applier">The entity that caused the event</param>
    /// <param name="target">The target character</param>
    /// <param name="eventType">Type of event to show notification for</param>
    public void Configure(InteracterEntity applier, CharacterEntity target, AttackEventNotifierService.EventType eventType)
    {
        // Without configs the label keeps its prefab text and colour, but the move-and-fade still
        // runs so the object is still destroyed.
        AttackEventNotifierService.EventTypeConfig[] configs = DisposableSingleton<AttackEventNotifierService>.instance.configs;
        
        if(configs == null || configs.Length == 0)
        {
            // Can't configure text without config. Still need to show the transition though, so start coroutine and return
            StartCoroutine(Show());
            return;
        }

        // Look for the config with the correct event type
        for(int i = 0; i < configs.Length; ++i)
        {
            // The first config with a matching event type wins; if none matches, the label keeps
            // its prefab text and colour and that text is still used as the localization key
            // below.
            if(configs[i].eventType == eventType)
            {
                label.text = configs[i].text;
                label.color = configs[i].textColor;
                break;
            }
        }
        // label.text holds a localization key at this point and is replaced by the localized
        // string.
        label.text = Singleton<AppLocalization>.instance.Get(label.text);
        
        // UI Node has same center as the character: height / 2f, so we should add that as well when calculating flying text position
        Vector3 entityPosition;
        float entityHeight = 0f;
        float distanceFromGround = 0f;

        entityPosition = target.transform.position;

        // entityRadius is doubled below as the full height, e.g. radius 0.5 with factor 1 and
        // distanceFromGround 0.2 lifts the text by 1.2.
        entityHeight = target.entityRadius;
        distanceFromGround = target.distanceFromGround;

        // Ground and Center both start at the entity's own position; only Head is raised.
        initialPosition = entityPosition;

        // If initial position is in the top of the object, overwrite Y value accordingly
        if (initialPositionType == NotifierPosition.Head)
        {
            initialPosition.y += (entityHeight * 2 * initialPositionFactor) + distanceFromGround;
        }

        initialPosition = VectorUtils.GetEntityPosition3D(initialPosition);

        // Set the final position considering the objectTransform position and the finalPositionFactor with the HeightBoost of the entity as the Y axis
        finalPosition = entityPosition;
        // The end point is always raised, whatever initialPositionType is, so the text always
        // floats upward from its start.
        finalPosition.y += (entityHeight * 2 * finalPositionFactor) + distanceFromGround;

        finalPosition = VectorUtils.GetEntityPosition3D(finalPosition);
        StartCoroutine(Show());
    }

    /// <summary>
    /// Display the notifier coroutine.
    /// </summary>
    public IEnumerator Show()
    {
        transform.position = initialPosition;		

		// Position and alpha share timeToSelfDestruct, so the text is fully transparent when it
		// reaches finalPosition.
		Holoville.HOTween.Tweener positionTweener = Holoville.HOTween.HOTween.To(transform, timeToSelfDestruct, "position", finalPosition);
		Holoville.HOTween.Tweener alphaTweener = Holoville.HOTween.HOTween.To(label, timeToSelfDestruct, "alpha", 0);
		
		// Both tweens must finish before the object is destroyed, so no tween keeps targeting a
		// destroyed transform or label.
		while(!positionTweener.isComplete || !alphaTweener.isComplete)
		{
			yield return null;
		}
		
		Destroy(gameObject);
    }
}
