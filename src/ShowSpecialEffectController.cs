using UnityEngine;
using System.Collections;

/// <summary>
/// Shows a one-off effect (e.g. a level-up burst) for a while, then hides it. Showing it again
/// while it plays starts it over.
/// </summary>
public class ShowSpecialEffectController : MonoBehaviour
{
	public GameObject effectContainer;
	public float effectDuration = 2f;

	public void ShowEffect()
	{
		StopAllCoroutines();
		StartCoroutine(ShowEffectCoroutine());
	}

	private IEnumerator ShowEffectCoroutine()
	{
		effectContainer.SetActive(false);
		effectContainer.SetActive(true);
		yield return new WaitForSeconds(effectDuration);
		effectContainer.SetActive(false);
	}
}
