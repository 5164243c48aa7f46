using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What a popup shows and does: its scene, texts, button labels and the actions of its left
/// (cancel / no) and right (ok / yes) buttons. Popups with more data derive their own Model from
/// it; the static factories build the popups the game shows.
/// </summary>
public class PopupDataModel
{
	/// <summary>Depth slot given by PopupManager when the popup is shown.</summary>
	public int id;

	/// <summary>The popup scene that shows this model.</summary>
	public SceneRegistry scene = SceneRegistry.PopUpScene;

	public string title;
	public string message;
	public string leftLabel;
	public string rightLabel;

	/// <summary>Run by the left (cancel / no) button and when the popup is dismissed.</summary>
	public Action leftAction;

	/// <summary>Run by the right (ok / yes) button.</summary>
	public Action rightAction;

	/// <summary>Whether the popup has the left button; a one-button popup has only the right one.</summary>
	public bool hasLeftButton = true;

	/// <summary>Whether the popup shows a close button of its own.</summary>
	public bool addDismissButton;

	/// <summary>Whether the device's back button closes the popup.</summary>
	public bool closeOnBackButton = true;

	/// <summary>Whether a tap outside the popup closes it.</summary>
	public bool closeOnOutsideTap;

	/// <summary>Set once the popup has been closed.</summary>
	public bool _destroy;

	#region Plain popups

	public static PopupDataModel EmptyModel(SceneRegistry scene)
	{
		return new PopupDataModel { scene = scene };
	}

	/// <summary>
	/// Title, message and one button; mOnButtonAction runs when it is pressed.
	/// </summary>
	public static PopupDataModel Ok(string mTitle, string mMessage, Action mOnButtonAction = null, SceneRegistry mScene = SceneRegistry.PopUpScene)
	{
		return new PopupDataModel
		{
			scene = mScene,
			title = mTitle,
			message = mMessage,
			rightAction = mOnButtonAction,
			hasLeftButton = false,
		};
	}

	public static PopupDataModel Ok(string mTitle, string mMessage, SceneRegistry mScene)
	{
		return Ok(mTitle, mMessage, null, mScene);
	}

	public static PopupDataModel Ok(string mTitle, string mMessage, bool addDismissButton, SceneRegistry mScene)
	{
		PopupDataModel model = Ok(mTitle, mMessage, null, mScene);
		model.addDismissButton = addDismissButton;
		return model;
	}

	/// <summary>
	/// Title, message and one button with its own label.
	/// </summary>
	public static PopupDataModel One(string mTitle, string mMessage, string buttonLabel, Action buttonAction, SceneRegistry mScene = SceneRegistry.PopUpScene)
	{
		PopupDataModel model = Ok(mTitle, mMessage, buttonAction, mScene);
		model.rightLabel = buttonLabel;
		return model;
	}

	/// <summary>
	/// Cancel (left) and Ok (right).
	/// </summary>
	public static PopupDataModel CancelOk(string mTitle, string mMessage, Action okAction, Action cancelAction = null, SceneRegistry mScene = SceneRegistry.PopUpScene)
	{
		return new PopupDataModel
		{
			scene = mScene,
			title = mTitle,
			message = mMessage,
			rightAction = okAction,
			leftAction = cancelAction,
		};
	}

	/// <summary>
	/// No (left) and Yes (right).
	/// </summary>
	public static PopupDataModel NoYes(string mTitle, string mMessage, Action yesAction, Action noAction, SceneRegistry mScene)
	{
		return CancelOk(mTitle, mMessage, yesAction, noAction, mScene);
	}

	/// <summary>
	/// No (left), Yes (right) and a third button in the centre, with optional content loaded into the popup.
	/// </summary>
	public static ThreeOptionsPopUpController.Model NoOtherYes(string mTitle, string mMessage, Action yesAction, Action noAction, string otherLabel, Action otherAction, AssetDM dynamicContent, SceneRegistry mScene)
	{
		return new ThreeOptionsPopUpController.Model
		{
			scene = mScene,
			title = mTitle,
			message = mMessage,
			rightAction = yesAction,
			leftAction = noAction,
			centerLabel = otherLabel,
			centerAction = otherAction,
			dynamicContent = dynamicContent,
		};
	}

	/// <summary>
	/// Two labelled buttons, left and right.
	/// </summary>
	public static PopupDataModel Full(string mTitle, string mMessage, string mLeftLabel, Action mLeftAction, string mRightLabel, Action mRightAction,
		bool addDismissButton = true, bool closeOnBackButton = true, SceneRegistry mScene = SceneRegistry.PopUpScene, bool closeOnOutsideTap = true)
	{
		return new PopupDataModel
		{
			scene = mScene,
			title = mTitle,
			message = mMessage,
			leftLabel = mLeftLabel,
			leftAction = mLeftAction,
			rightLabel = mRightLabel,
			rightAction = mRightAction,
			addDismissButton = addDismissButton,
			closeOnBackButton = closeOnBackButton,
			closeOnOutsideTap = closeOnOutsideTap,
		};
	}

	#endregion

	#region Errors

	/// <summary>
	/// The connection failed; the only button retries.
	/// </summary>
	public static PopupDataModel NetworkError(Action retryAction)
	{
		PopupDataModel model = One(Localize("UI_NetworkError_Title"), Localize("UI_NetworkError_Message"), Localize("UI_NetworkError_Retry"), retryAction);
		model.closeOnBackButton = false;
		return model;
	}

	/// <summary>
	/// A request failed but the game can go on; the button carries on with onContinue.
	/// </summary>
	public static PopupDataModel NetworkErrorNonFatal(Action onContinue)
	{
		return One(Localize("UI_NetworkError_Title"), Localize("UI_NetworkErrorNonFatal_Message"), Localize("UI_NetworkError_Ok"), onContinue);
	}

	/// <summary>
	/// The server refused a request sent too often.
	/// </summary>
	public static PopupDataModel NetworkErrorFlood(Action onContinue)
	{
		return One(Localize("UI_NetworkError_Title"), Localize("UI_NetworkErrorFlood_Message"), Localize("UI_NetworkError_Ok"), onContinue);
	}

	/// <summary>
	/// The client's state no longer matches the server's; the button starts again.
	/// </summary>
	public static PopupDataModel OutOfSync(Action tryAgainAction)
	{
		PopupDataModel model = One(Localize("UI_OutOfSync_Title"), Localize("UI_OutOfSync_Message"), Localize("UI_NetworkError_Retry"), tryAgainAction);
		model.closeOnBackButton = false;
		return model;
	}

	/// <summary>
	/// The server is down for maintenance (extraData: the server's text); the button quits.
	/// </summary>
	public static PopupDataModel Maintenance(string extraData)
	{
		string message = Localize("UI_Maintenance_Message");
		if (!string.IsNullOrEmpty(extraData))
		{
			message = message + "\n" + extraData;
		}
		PopupDataModel model = One(Localize("UI_Maintenance_Title"), message, Localize("UI_Maintenance_Quit"), QuitUtility.Quit);
		model.closeOnBackButton = false;
		return model;
	}

	/// <summary>
	/// This version of the game is too old (extraData: where to get the new one); the button opens it.
	/// </summary>
	public static PopupDataModel BinaryUpdateRequired(string extraData)
	{
		PopupDataModel model = One(Localize("UI_BinaryUpdate_Title"), Localize("UI_BinaryUpdate_Message"), Localize("UI_BinaryUpdate_Update"), () =>
		{
			if (!string.IsNullOrEmpty(extraData))
			{
				Application.OpenURL(extraData);
			}
			QuitUtility.Quit();
		});
		model.closeOnBackButton = false;
		return model;
	}

	public static PopupDataModel CantParticipateEvent()
	{
		return Ok(Localize("UI_CantParticipateInEventPopup_Title"), Localize("UI_CantParticipateInEventPopup_Message"), SceneRegistry.PopUpScene);
	}

	#endregion

	#region Game popups

	public static PopupDataModel DifficultyUnlockedModel(int difficulty, SceneRegistry mScene)
	{
		PopupDataModel model = EmptyModel(mScene);
		model.message = MissionUtils.LocalizeDifficulty(difficulty);
		return model;
	}

	public static PopupDataModel RankUnlockedModel(string rank, SceneRegistry mScene)
	{
		PopupDataModel model = EmptyModel(mScene);
		model.message = rank;
		return model;
	}

	public static AchievementPopUpController.Model AchievementPopUpModel(AchievementDM achievement, SceneRegistry mScene)
	{
		return new AchievementPopUpController.Model { scene = mScene, achievement = achievement };
	}

	/// <summary>
	/// Ask friends for, or send them, items; onDone runs after the request was sent, onCancel when closed.
	/// </summary>
	public static AskAndSendLivesPopUpController.Model AskAndSendLivesPopUp(AskAndSendLivesPopUpController.RequestActionType actionType,
		AskAndSendLivesPopUpController.ItemType itemType, Action onDone, Action onCancel)
	{
		return new AskAndSendLivesPopUpController.Model
		{
			scene = SceneRegistry.AskAndSendLivesPopUpScene,
			actionType = actionType,
			itemType = itemType,
			rightAction = onDone,
			leftAction = onCancel,
		};
	}

	/// <summary>
	/// Suggests connecting with Facebook: connect (right) or close (left).
	/// </summary>
	public static ConnectWithFacebookPopUpController.Model FBUpSellModel(Action connectAction, Action closeAction, SceneRegistry previousScene)
	{
		return new ConnectWithFacebookPopUpController.Model
		{
			scene = SceneRegistry.ConnectWithFacebookPopUpScene,
			previousScene = previousScene,
			rightAction = connectAction,
			leftAction = closeAction,
		};
	}

	public static EpBoostPopUpController.Model EpBoostPopUp(string mTitle, string mMessage, EpBoostPopUpController.ModelParams modelParams, Action onConfirm)
	{
		return new EpBoostPopUpController.Model
		{
			scene = SceneRegistry.EpBoostPopUpScene,
			title = mTitle,
			message = mMessage,
			modelParams = modelParams,
			rightAction = onConfirm,
		};
	}

	public static FastLevelUpPopUpSceneController.Model FastLevelUpPopUp(FastLevelUpPopUpSceneController.ModelParams modelParams, Action onConfirm)
	{
		return new FastLevelUpPopUpSceneController.Model
		{
			scene = SceneRegistry.FastLevelUpPopUpScene,
			modelParams = modelParams,
			rightAction = onConfirm,
		};
	}

	/// <summary>
	/// The hero box shop; onClose runs when it is closed.
	/// </summary>
	public static GachaPopUpController.Model GachaPopUp(Action onClose = null, GachaPopUpController.ModeType mode = GachaPopUpController.ModeType.NORMAL,
		string selectedHeroId = null, Dictionary<string, HeroInstance> currentDeck = null)
	{
		return new GachaPopUpController.Model
		{
			scene = SceneRegistry.GachaPopUpScene,
			mode = mode,
			selectedHeroId = selectedHeroId,
			currentDeck = currentDeck,
			leftAction = onClose,
		};
	}

	/// <summary>
	/// Choice between two currencies to pay a hero box with.
	/// </summary>
	public static GachaCurrencyOptionsPopUpController.Model GachaCurrencyOptions(GachaOfferDM gachaDM, CurrencyAlternativeDM leftAlternative, Action leftAction,
		CurrencyAlternativeDM rightAlternative, Action rightAction, SceneRegistry mScene)
	{
		return new GachaCurrencyOptionsPopUpController.Model
		{
			scene = mScene,
			gachaDM = gachaDM,
			leftAlternative = leftAlternative,
			leftAction = leftAction,
			rightAlternative = rightAlternative,
			rightAction = rightAction,
		};
	}

	public static GachaInfoPopUpController.Model GachaInfoPopUp(GachaOfferDM gachaDM, bool eventActive, SceneRegistry mScene)
	{
		return new GachaInfoPopUpController.Model { scene = mScene, gachaDM = gachaDM, eventActive = eventActive };
	}

	public static MiniGameEndingPopUpController.Model MiniGameEndPopUp(string mTitle, int stars, bool isChallengeEvent, SceneRegistry mScene)
	{
		return new MiniGameEndingPopUpController.Model { scene = mScene, title = mTitle, stars = stars, isChallengeEvent = isChallengeEvent };
	}

	public static NewEnemyPopupController.Model NewEnemyPopup(EnemyDM enemyDM)
	{
		return new NewEnemyPopupController.Model { scene = SceneRegistry.NewEnemyPopUpScene, enemyDM = enemyDM };
	}

	/// <summary>
	/// The shop for one consumable; purchaseCallback gets the consumable id after a purchase, cancelAction runs when closed.
	/// </summary>
	public static PreBattleShopPopUpController.Model PreBattleShop(string consumableToBuy, Action<string> purchaseCallback, Action cancelAction, SceneRegistry mScene)
	{
		return new PreBattleShopPopUpController.Model
		{
			scene = mScene,
			consumableToBuy = consumableToBuy,
			purchaseCallback = purchaseCallback,
			leftAction = cancelAction,
		};
	}

	public static PreBattleSupportCardsPopupController.Model PreBattleSupportCards(string mTitle, string mMessage, string spriteName, SceneRegistry mScene)
	{
		return new PreBattleSupportCardsPopupController.Model { scene = mScene, title = mTitle, message = mMessage, spriteName = spriteName };
	}

	/// <summary>
	/// Relic choice for one slot of a hero or tower; callback gets the new slot list.
	/// </summary>
	public static RelicSelectionPopUpController.Model RelicSelectionModel(string characterId, int characterLevel, int selectedSlot, RelicType relicType,
		List<RelicEquipSlot> relicSlots, Action<List<RelicEquipSlot>> callback, Action updateTowerModelCb = null, SceneRegistry mScene = SceneRegistry.RelicSelectionPopUpScene)
	{
		return new RelicSelectionPopUpController.Model
		{
			scene = mScene,
			characterId = characterId,
			characterLevel = characterLevel,
			selectedSlot = selectedSlot,
			relicType = relicType,
			relicSlots = relicSlots,
			callback = callback,
			updateTowerModelCb = updateTowerModelCb,
		};
	}

	public static UserProfilePopUpController.Model UserProfilePopUp(string userId, User user, Texture picture, SceneRegistry mScene)
	{
		return new UserProfilePopUpController.Model { scene = mScene, userId = userId, user = user, picture = picture };
	}

	/// <summary>
	/// A hero's words between waves; onClose runs when the dialog is closed.
	/// </summary>
	public static WaveDialogPopUpController.Model WaveDialogPopUp(WaveDialogDM dialogDM, Action onClose, SceneRegistry mScene)
	{
		return new WaveDialogPopUpController.Model { scene = mScene, dialogDM = dialogDM, rightAction = onClose };
	}

	#endregion

	private static string Localize(string key)
	{
		return Singleton<AppLocalization>.instance.Get(key);
	}
}
