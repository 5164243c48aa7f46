/*
 * Shows only the object matching the current mission world's faction, after waiting for online and
 * for the mini game manager to configure.
 */
using System.Collections;
using UnityEngine;


/// <summary>
/// Force faction user interface controller.
/// 
/// Controls which force faction instance we should display.
/// </summary>
public class ForceFactionUIController : MonoBehaviour
{
	public GameObject separatistsGameObject;
	public GameObject rebelsGameObject;
	public GameObject republicanGameObject;
	public GameObject empireGameObject;
	
	void Start()
	{
		StartCoroutine(WaitForConfigure());
	}

	IEnumerator WaitForConfigure()
	{
		yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());
		
		yield return StartCoroutine(DisposableSingleton<MiniGameManager>.instance.WaitForConfigure());


		OnUpdateFaction(DisposableSingleton<MiniGameManager>.instance.missionDM.worldDM.faction);
	}

	void OnEnable()
	{
		// Each enable reruns the wait. On first activation both OnEnable and Start start it, so
		// the faction is applied twice.
		StartCoroutine(WaitForConfigure());
	}

	public void OnUpdateFaction(Faction faction)
	{
		// Shut off everything.
		separatistsGameObject.SetActive(false);
		rebelsGameObject.SetActive(false);
		republicanGameObject.SetActive(false);
		empireGameObject.SetActive(false);
		
		// A faction outside these four cases leaves every object hidden.
		switch (faction)
		{
		case Faction.EMPIRE:
			empireGameObject.SetActive(true);
			break;
		case Faction.REBELS:
			rebelsGameObject.SetActive(true);
			break;
		case Faction.REPUBLIC:
			republicanGameObject.SetActive(true);
			break;
		case Faction.SEPARATISTS:
			separatistsGameObject.SetActive(true);
			break;
		}
	}
}
