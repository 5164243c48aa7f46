using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows and closes the popups. A popup is its model's scene, loaded on top of the current scene;
/// the popups open form a stack whose top is CurrentPopupDM (the popup being set up reads its model
/// there). Each popup shown takes the next depth slot (popupIdCounter), given back when it closes.
/// </summary>
public static class PopupManager
{
	/// <summary>Depth slots in use; popups and overlays take one while they are up.</summary>
	public static int popupIdCounter;

	private static readonly List<PopupDataModel> popups = new List<PopupDataModel>();

	/// <summary>The model of the popup on top, or null when none is open.</summary>
	public static PopupDataModel CurrentPopupDM
	{
		get { return popups.Count > 0 ? popups[popups.Count - 1] : null; }
	}

	public static int PopupCount
	{
		get { return popups.Count; }
	}

	public static void ShowPopup(PopupDataModel model)
	{
		popupIdCounter++;
		model.id = popupIdCounter;
		model._destroy = false;
		popups.Add(model);
		SceneManager.LoadScene(model.scene.ToString(), LoadSceneMode.Additive);
	}

	/// <summary>
	/// Closes the popup showing model (a model not open is ignored).
	/// </summary>
	public static void DestroyPopup(PopupDataModel model)
	{
		if (model == null || !popups.Remove(model))
		{
			return;
		}
		popupIdCounter--;
		model._destroy = true;
		foreach (PopupController controller in UnityEngine.Object.FindObjectsOfType(typeof(PopupController)))
		{
			if (ReferenceEquals(controller.model, model))
			{
				UnityEngine.Object.Destroy(controller.transform.root.gameObject);
			}
		}
	}

	public static void ClearAllPopUps()
	{
		foreach (PopupDataModel model in popups.ToArray())
		{
			DestroyPopup(model);
		}
	}

	/// <summary>
	/// Tells the player a hero box can be bought with what they own; gachaCb (going to the shop)
	/// runs on Ok. Returns whether the alert was shown.
	/// </summary>
	public static bool ShowGachaBoxAlert(Action gachaCb)
	{
		UserProfile profile = Singleton<UserProfileManager>.instance.userProfile;
		bool affordable = false;
		foreach (GachaOfferDM offer in ClientDataModel.current.heroStoreDM.Values)
		{
			if (offer.forceSide != profile.currentSide || !profile.HasPurchasesLeft(offer) || offer.currencyAlternatives == null)
			{
				continue;
			}
			foreach (CurrencyAlternativeDM alternative in offer.currencyAlternatives)
			{
				if (profile.currencies.TryGetValue(alternative.currencyId) >= alternative.amount)
				{
					affordable = true;
				}
			}
		}

		if (!affordable)
		{
			return false;
		}

		ShowPopup(PopupDataModel.CancelOk(
			Singleton<AppLocalization>.instance.Get("UI_GachaBoxAlert_Title"),
			Singleton<AppLocalization>.instance.Get("UI_GachaBoxAlert_Message"),
			gachaCb, null, SceneRegistry.PopUpScene));
		return true;
	}
}
