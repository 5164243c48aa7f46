using UnityEngine;

/// <summary>
/// Destroys its object once it has existed for timeForSelfDestructSeconds (an effect, a sound, a
/// loaded asset shown for a while).
/// </summary>
public class AutoDestroy : MonoBehaviour
{
	public float timeForSelfDestructSeconds;

	private float elapsed;

	private void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed >= timeForSelfDestructSeconds)
		{
			Destroy(gameObject);
			enabled = false;
		}
	}
}
