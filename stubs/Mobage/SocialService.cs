// Stand-in for the Mobage SDK's SocialService: every sign-in signs in one local test user (a Facebook sign-in or sync links the Facebook stand-in's user to it); its balance is the game server stand-in's count of the user's crystals; billing answers unpaid unless a test sets it otherwise.
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using LitJson;
using UnityEngine;

namespace Mobage
{
	public static class SocialService
	{
		public delegate void executeLoginWithParams_onCompleteCallback(CancelableAPIStatus status, Error error);
		public delegate void executeLogout_onCompleteCallback(CancelableAPIStatus status, Error error);
		public delegate void showPromotions_onCompleteCallback(CancelableAPIStatus status, Error error);
		public delegate void getSocialAccount_onCompleteCallback(SimpleAPIStatus status, Error error, List<string> keys, List<string> values);
		public delegate void syncSocialAccountWithParams_onCompleteCallback(SimpleAPIStatus status, Error error, List<string> keys, List<string> values);
		public delegate void getCurrentBalance_onCompleteCallback(SimpleAPIStatus status, Error error, string currencyName, string currencyIconUrl, int balance);
		public delegate void getASCItems_onCompleteCallback(SimpleAPIStatus status, Error error, List<ItemData> items);
		public delegate void purchaseASCItem_onCompleteCallback(CancelableAPIStatus status, Error error);

		/// Platform user id of the local test user.
		private const string localUserId = "10000001";

		/// What a purchase answers. Cancelled (nothing paid) unless a test sets it.
		public static CancelableAPIStatus purchaseStatus { get; set; } = CancelableAPIStatus.CancelableAPIStatusCancel;

		/// Asks the game server stand-in for the balance.
		private static readonly HttpClient http = new HttpClient();

		/// The store's items: the crystal packs registered for the app (those the game server's data model
		/// sells), each with the crystals it gives and its price in the device's currency.
		public static List<ItemData> ascItems { get; } = new List<ItemData>
		{
			new ItemData { itemId = "crystals_pack_small", price = 50, originPrice = 0.99f, originCurrencyLabel = "USD" },
			new ItemData { itemId = "crystals_pack_large", price = 300, originPrice = 4.99f, originCurrencyLabel = "USD" },
		};

		/// Whether the device keeps a signed-in session, which the establish_session login restores. Kept
		/// unless a test sets it otherwise; a logout ends it and any other login starts it.
		public static bool sessionKept { get; set; } = true;

		/// Whether the local test user's account is linked to the Facebook user of the Facebook SDK's session.
		private static bool facebookLinked;

		/// Signs the local test user in, whatever the login type asked for; establish_session only
		/// restores a kept session (else it answers cancelled), and a facebook login links the
		/// Facebook user logged in.
		public static void executeLoginWithParams(List<string> keys, List<string> values, executeLoginWithParams_onCompleteCallback onComplete)
		{
			string loginType = values != null && values.Count > 0 ? values[0] : null;
			if (loginType == "establish_session" && !sessionKept)
			{
				onComplete(CancelableAPIStatus.CancelableAPIStatusCancel, null);
				return;
			}
			if (loginType == "facebook")
			{
				LinkFacebook();
			}
			sessionKept = true;
			Auth.NotifyLogin();
			onComplete(CancelableAPIStatus.CancelableAPIStatusSuccess, null);
		}

		/// Ends the session; the Facebook link goes with it.
		public static void executeLogout(executeLogout_onCompleteCallback onComplete)
		{
			sessionKept = false;
			facebookLinked = false;
			onComplete(CancelableAPIStatus.CancelableAPIStatusSuccess, null);
			Auth.NotifyLogout();
		}

		/// The local test user's account: its user id, and the linked Facebook account's id and token (while the
		/// Facebook SDK's session is on).
		public static void getSocialAccount(getSocialAccount_onCompleteCallback onComplete)
		{
			onComplete(SimpleAPIStatus.SimpleAPIStatusSuccess, null, AccountKeys(), AccountValues());
		}

		/// Links the Facebook user logged in to the account, which getSocialAccount then gives.
		public static void syncSocialAccountWithParams(List<string> keys, List<string> values, syncSocialAccountWithParams_onCompleteCallback onComplete)
		{
			LinkFacebook();
			onComplete(SimpleAPIStatus.SimpleAPIStatusSuccess, null, AccountKeys(), AccountValues());
		}

		private static void LinkFacebook()
		{
			facebookLinked |= FB.IsLoggedIn;
		}

		private static List<string> AccountKeys()
		{
			return facebookLinked && FB.IsLoggedIn ? new List<string> { "userId", "facebookId", "facebookAccessToken" } : new List<string> { "userId" };
		}

		private static List<string> AccountValues()
		{
			return facebookLinked && FB.IsLoggedIn ? new List<string> { localUserId, FB.UserId, FB.AccessToken } : new List<string> { localUserId };
		}

		/// The local test user's premium currency: the game server's count of its crystals.
		public static void getCurrentBalance(getCurrentBalance_onCompleteCallback onComplete)
		{
			int balance = Balance(0);
			Debug.Log("Mobage: balance " + balance);
			onComplete(SimpleAPIStatus.SimpleAPIStatusSuccess, null, "Coins", string.Empty, balance);
		}

		/// The platform's bank is the game server stand-in's count of the user's crystals, asked at the client's
		/// serverUrl (AppConfig.json in the streaming assets); a paid amount is added to it first.
		private static int Balance(int paid)
		{
			string url = (string)JsonMapper.ToObject(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "AppConfig.json")))["serverUrl"] + "/balance";
			HttpResponseMessage answer = (paid == 0 ? http.GetAsync(url) : http.PostAsync(url, new StringContent(paid.ToString()))).Result;
			return int.Parse(answer.Content.ReadAsStringAsync().Result);
		}

		public static void getASCItems(getASCItems_onCompleteCallback onComplete)
		{
			onComplete(SimpleAPIStatus.SimpleAPIStatusSuccess, null, new List<ItemData>(ascItems));
		}

		/// Answers purchaseStatus; only a successful answer credits the item's amount (to the game server's count).
		public static void purchaseASCItem(ItemData item, purchaseASCItem_onCompleteCallback onComplete)
		{
			CancelableAPIStatus status = purchaseStatus;
			if (status == CancelableAPIStatus.CancelableAPIStatusSuccess)
			{
				Balance(item.price);
			}
			onComplete(status, null);
		}

		/// No promotion to show: answers at once as closed.
		public static void showPromotions(List<string> keys, List<string> values, showPromotions_onCompleteCallback onComplete)
		{
			onComplete(CancelableAPIStatus.CancelableAPIStatusSuccess, null);
		}

		public static void openCustomerRelationPage(string pageType)
		{
		}
	}
}
