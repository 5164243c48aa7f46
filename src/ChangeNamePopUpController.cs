/*
 * Lets the player choose a display name. Once online it fills the label with the first word of the
 * Facebook name, or with a localized placeholder. Pressing OK locks the input, validates the name
 * locally and through the profanity service, then asks the session manager to rename. Success
 * shows a welcome popup whose OK ends the tutorial and advances the tutorial state. Any failure
 * shows an error popup that unlocks the input again.
 */
using UnityEngine;
using System;
using Mobage;

public class ChangeNamePopUpController : PopupController
{
	public UILabel nameLabel;
	public UIInput textInput;
	public GameObject okButton;

	protected override void Start()
	{
		// If initialization has not begun, chain Booting and then BootReady into GoOnline so that
		// the OnlineReady callback below can eventually run.
		if(InitializationManager.instance.CurrentState == InitializationManager.State.None)
		{
			InitializationManager.instance.ExecuteOnState(InitializationManager.State.Booting, delegate 
			{
				InitializationManager.instance.ExecuteOnState(InitializationManager.State.BootReady, delegate 
				{
					InitializationManager.instance.GoOnline();
				});
			});
		}

		InitializationManager.instance.ExecuteOnState(InitializationManager.State.OnlineReady, delegate 
		{
			UserProfile userProfile = UserProfileManager.instance.userProfile;
			// A non-Facebook user starts with the placeholder text, and CheckName rejects it if it
			// is left unchanged.
			if(userProfile.IsLoggedWithFacebook)
			{
				nameLabel.text = TrimmedName(userProfile.basicUserData.name);
			}
			else
			{
				nameLabel.text = Singleton<AppLocalization>.instance.Get("ChangeName_ChooseName");
			}
		});
	}

	private string TrimmedName(string originName)
	{
		// Keeps the text before the first space: "Ann Lee" gives "Ann", and a name starting with a
		// space gives an empty string.
		string[] names = originName.Split(' ');
		if(names.Length == 0) return originName;
		return names[0];;
	}

	public void OnChangeName()
	{
		OnRightButton();
	}

	public override void OnLeftButton()
	{
	}

	public override void OnRightButton()
	{
		// The OK button and the input stay disabled while validation and the request run; the
		// error popup's OK handler turns them back on.
		okButton.SetActive(false);
		textInput.enabled = false;
		
		CheckName(delegate(ErrorCode errorCode) 
		{
			if(errorCode != ErrorCode.None) 
			{
				ShowErrorPop(errorCode);
				return;
			}

		// The untrimmed label text is sent, although the checks ran on a trimmed copy.
		SessionManager.instance.ChangeName(nameLabel.text, delegate (Error error, DefaultResponse response)
			{
				if(error != null)
				{
					ShowErrorPop(error.code);
					return;
				}

				ShowWelcomePopUp();
			});
		});
	}

	private void CheckName(Action<ErrorCode> cb)
	{
		// Checks run in order: empty, placeholder, too short, too long, profanity, and the first
		// failure is reported. With minNameLength 3, "Al" stops at the length check.
		string name = nameLabel.text != null ? nameLabel.text.Trim() : string.Empty ;

		if(string.IsNullOrEmpty(name))
		{
			cb(ErrorCode.IncorrectNameLength);
			return;
		}
		
		if(name.CompareTo(Singleton<AppLocalization>.instance.Get("ChangeName_ChooseName")) == 0)
		{
			cb(ErrorCode.IncorrectName);
			return;
		}

		if(name.Length < ClientDataModel.current.generalConfigDM.minNameLength)
		{
			cb(ErrorCode.IncorrectNameLength);
			return;
		}

		if(ClientDataModel.current.generalConfigDM.maxNameLength < name.Length)
		{
			cb(ErrorCode.IncorrectNameLength);
			return;
		}

		// If the profanity call fails or returns an error, profanity stays false and the name
		// passes with ErrorCode.None.
		bool profanity = false;
			Profanity.checkProfanity(name, delegate(Mobage.SimpleAPIStatus status, Mobage.Error error, bool isValid) {
				if (status == Mobage.SimpleAPIStatus.SUCCESS && error == null)
				{
					profanity = !isValid;
				}

				if ( profanity )
				{
					cb(ErrorCode.Profanity);
				}
				else
				{
					cb(ErrorCode.None);
				}
			});
	}

	private void ShowWelcomePopUp()
	{
		UserProfile userProfile = UserProfileManager.instance.userProfile;
		string title = Singleton<AppLocalization>.instance.Get("ChangeNameWelcome_Title");
		string message = string.Format(Singleton<AppLocalization>.instance.Get("ChangeNameWelcome_Msg"), userProfile.basicUserData.name);
		PopupManager.ShowPopup(PopupDataModel.Ok(title, message, delegate 
		                                         {
			okButton.SetActive(true);
			// The button is shown while EndTutorial runs, then hidden again before the popup is
			// destroyed and the tutorial advances.
			SessionManager.instance.EndTutorial(delegate(DefaultResponse resp) 
			{
				okButton.SetActive(false);
				PopupManager.DestroyPopup(model);
				TutorialState.Advance();
			});
		}, SceneRegistry.PopUpScene));
	}

	private void ShowErrorPop(ErrorCode errCode)
	{
		string title = Singleton<AppLocalization>.instance.Get("ChangeNameInvalid_Title");
		string message = string.Empty;

		// Codes without their own message, including server errors passed from ChangeName, fall to
		// the generic message.
		switch(errCode)
		{
			case ErrorCode.IncorrectNameLength:
				message = Singleton<AppLocalization>.instance.Get("ChangeNameInvalidLength_Msg");
				break;
			case ErrorCode.IncorrectName:
				message = Singleton<AppLocalization>.instance.Get("ChangeNameInvalidCharacters_Msg");
				break;
			case ErrorCode.Profanity:
				message = Singleton<AppLocalization>.instance.Get("ChangeNameProfanity_Msg");
				break;
			default:
				message = Singleton<AppLocalization>.instance.Get("ChangeNameError_Msg");
				break;
		}

		PopupManager.ShowPopup(PopupDataModel.Ok(title, message, delegate 
		{
			okButton.SetActive(true);
			textInput.enabled = true;
		}, SceneRegistry.PopUpScene));
	}
}
