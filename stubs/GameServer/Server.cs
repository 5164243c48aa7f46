// Stand-in for the game server: answers the client's requests on 127.0.0.1 and keeps one user's profile while it runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Thrift.Protocol;

namespace GameServer
{
	/// <summary>
	/// The game server the client talks to, on http://127.0.0.1:PORT/. Every request is a POST whose
	/// body is a Thrift message in the binary protocol; the answer is the response message, or an
	/// Error, with the headers the client reads: success (true or false), ts (server time in
	/// milliseconds), dm-version, dm-hash and dm-url (the data model), and Set-Cookie when a session
	/// starts. A session starts with the temporary token request and is signed in by the login
	/// request with the sign-in service's verifier for that token; every other request needs a
	/// signed-in session (its cookie), else it is answered SessionExpired. GET dataModel gives the
	/// data model file, GET picture/ID a player's picture, GET balance the user's crystals.
	/// </summary>
	public class Server : IDisposable
	{
		public const int DefaultPort = 8740;

		/// <summary>Oldest client version (client-ver header) the server answers.</summary>
		public const string MinimumClientVersion = "1.0.0";

		public const string DataModelPath = "/dataModel";

		/// <summary>GET picture/ID gives the picture of a player (a blank image: the server keeps no real ones).</summary>
		public const string PicturePath = "/picture/";

		/// <summary>
		/// GET balance gives the user's crystals (the profile's count, as text), the balance the platform's bank
		/// (the Mobage stand-in) answers the client; POST balance adds the amount in its body (a pack paid for).
		/// </summary>
		public const string BalancePath = "/balance";

		private const string CookieName = "sid";

		private readonly HttpListener listener = new HttpListener();
		private readonly Thread thread;
		private readonly object gate = new object();
		private readonly Dictionary<string, Func<ClientSession, byte[], TBase>> routes = new Dictionary<string, Func<ClientSession, byte[], TBase>>();
		private readonly Dictionary<string, ClientSession> sessions = new Dictionary<string, ClientSession>();
		private int sessionCount;

		public int Port { get; private set; }

		/// <summary>The base address the client's serverUrl setting names.</summary>
		public string Url
		{
			get { return "http://127.0.0.1:" + Port; }
		}

		/// <summary>The data model the server answers from, as the client reads it from the file.</summary>
		public ClientDataModel DataModel { get; private set; }

		public string DataModelHash { get; private set; }

		public byte[] DataModelFile { get; private set; }

		/// <summary>The user's profile and what changes it.</summary>
		public Account Account { get; private set; }

		/// <summary>
		/// Starts a server on the port (in this process, on a thread of its own) and returns it;
		/// with tutorialDone its new user has the tutorial ended.
		/// </summary>
		public static Server Start(int port = DefaultPort, bool tutorialDone = false)
		{
			return new Server(port, tutorialDone);
		}

		private Server(int port, bool tutorialDone)
		{
			Port = port;
			ClientDataModel built = DataModelBuilder.Build();
			DataModelFile = DataModelWriter.FileBytes(built);
			DataModelHash = DataModelWriter.Hash(built);
			DataModel = DataModelWriter.RoundTrip(built);
			Account = new Account(DataModel, tutorialDone);
			Account.PictureUrl = Url + PicturePath;
			AddRoutes();

			listener.Prefixes.Add(Url + "/");
			listener.Start();
			thread = new Thread(Serve);
			thread.IsBackground = true;
			thread.Name = "GameServer";
			thread.Start();
		}

		public void Stop()
		{
			if (listener.IsListening)
			{
				listener.Stop();
			}
			listener.Close();
		}

		public void Dispose()
		{
			Stop();
		}

		private void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (HttpListenerException)
				{
					return;
				}
				catch (ObjectDisposedException)
				{
					return;
				}
				catch (InvalidOperationException)
				{
					return;
				}
				try
				{
					lock (gate)
					{
						Answer(context);
					}
				}
				catch (Exception e)
				{
					Console.Error.WriteLine("GameServer: " + context.Request.Url.AbsolutePath + ": " + e);
					TrySend(context.Response, 500, null);
				}
			}
		}

		/// <summary>
		/// The endpoint of a request path: the client joins its endpoints to the base address with
		/// an extra slash, so the leading slashes count as one.
		/// </summary>
		private static string Endpoint(string path)
		{
			return "/" + path.TrimStart('/');
		}

		private void Answer(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			HttpListenerResponse response = context.Response;
			string endpoint = Endpoint(request.Url.AbsolutePath);

			if (request.HttpMethod == "GET" && endpoint == DataModelPath)
			{
				response.ContentType = "application/octet-stream";
				Send(response, 200, DataModelFile);
				return;
			}

			if (request.HttpMethod == "GET" && endpoint.StartsWith(PicturePath))
			{
				response.ContentType = "image/png";
				Send(response, 200, new UnityEngine.Texture2D(64, 64).EncodeToPNG());
				return;
			}

			if (endpoint == BalancePath)
			{
				if (request.HttpMethod == "POST")
				{
					Account.GiftCrystals(int.Parse(new StreamReader(request.InputStream).ReadToEnd()));
				}
				Send(response, 200, Encoding.UTF8.GetBytes(Account.Profile.currencies[KnownCurrency.virtualCoin.ToString()].ToString()));
				return;
			}

			Func<ClientSession, byte[], TBase> handler;
			if (request.HttpMethod != "POST" || !routes.TryGetValue(endpoint, out handler))
			{
				Send(response, 404, null);
				return;
			}

			byte[] body;
			using (MemoryStream stream = new MemoryStream())
			{
				request.InputStream.CopyTo(stream);
				body = stream.ToArray();
			}

			ClientSession session = FindSession(request.Headers["Cookie"]);
			bool newSession = false;
			TBase answer;
			byte[] before = Account.Snapshot();
			try
			{
				if (VersionUtility.CompareVersions(request.Headers["client-ver"] ?? string.Empty, MinimumClientVersion) < 0)
				{
					throw new Refusal(ErrorCode.BinaryUpdateRequired, "client version " + request.Headers["client-ver"] + " is older than " + MinimumClientVersion, DataModel.generalConfigDM.androidStoreUrl);
				}
				if (endpoint == "/session/oauthTempToken")
				{
					session = NewSession();
					newSession = true;
				}
				else if (session == null || (!session.signedIn && endpoint != "/session/login"))
				{
					throw new Refusal(ErrorCode.SessionExpired, "no signed-in session");
				}
				Account.Touch();
				answer = handler(session, body);
			}
			catch (Refusal refusal)
			{
				Account.Restore(before);
				AddHeaders(response, session, newSession, false);
				Send(response, 200, ThriftUtility.SerializeBinary(refusal.error));
				return;
			}
			AddHeaders(response, session, newSession, true);
			Send(response, 200, ThriftUtility.SerializeBinary(ThriftFill.Complete(answer)));
		}

		private void AddHeaders(HttpListenerResponse response, ClientSession session, bool newSession, bool success)
		{
			response.ContentType = "application/x-thrift";
			response.AppendHeader("success", success ? "true" : "false");
			response.AppendHeader("ts", TimeUtility.DateTimeToMilliseconds(DateTime.UtcNow).ToString());
			response.AppendHeader("dm-version", DataModelWriter.Version.ToString());
			response.AppendHeader("dm-hash", DataModelHash);
			response.AppendHeader("dm-url", Url + DataModelPath);
			if (newSession && session != null)
			{
				response.AppendHeader("Set-Cookie", CookieName + "=" + session.id);
			}
		}

		private static void Send(HttpListenerResponse response, int status, byte[] body)
		{
			response.StatusCode = status;
			body = body ?? new byte[0];
			response.ContentLength64 = body.Length;
			response.OutputStream.Write(body, 0, body.Length);
			response.Close();
		}

		private static void TrySend(HttpListenerResponse response, int status, byte[] body)
		{
			try
			{
				Send(response, status, body);
			}
			catch (Exception)
			{
			}
		}

		private ClientSession NewSession()
		{
			sessionCount++;
			ClientSession session = new ClientSession();
			session.id = "s" + sessionCount.ToString("D12");
			session.token = "token-" + sessionCount.ToString("D6");
			sessions[session.id] = session;
			return session;
		}

		/// <summary>
		/// The session named by the request's cookies (name=value pairs separated by ';' or ',').
		/// </summary>
		private ClientSession FindSession(string cookies)
		{
			if (string.IsNullOrEmpty(cookies))
			{
				return null;
			}
			foreach (string part in cookies.Split(';', ','))
			{
				string[] pair = part.Trim().Split('=');
				ClientSession session;
				if (pair.Length == 2 && pair[0] == CookieName && sessions.TryGetValue(pair[1], out session))
				{
					return session;
				}
			}
			return null;
		}

		/// <summary>
		/// The request body read as TRequest (the client's binary Thrift message).
		/// </summary>
		private static TRequest Read<TRequest>(byte[] body) where TRequest : TBase, new()
		{
			try
			{
				return ThriftUtility.DeserializeBinary<TRequest>(body, true);
			}
			catch (Exception e)
			{
				throw new Refusal(ErrorCode.Deserialize, "could not read " + typeof(TRequest).Name + ": " + e.Message);
			}
		}

		private void Route<TRequest>(string endpoint, Func<ClientSession, TRequest, TBase> handler) where TRequest : TBase, new()
		{
			routes[endpoint] = (session, body) => handler(session, Read<TRequest>(body));
		}

		private void AddRoutes()
		{
			Account a = Account;

			// Sign-in.
			Route<DefaultRequest>("/session/oauthTempToken", (s, r) => new SessionOauthTempTokenResponse { payload = s.token });
			Route<SessionLoginRequest>("/session/login", Login);

			// The user.
			Route<UserGetUserRequest>("/user/getUser", (s, r) => a.GetUser(r));
			Route<UserChangeForceSideRequest>("/user/changeForceSide", (s, r) => a.ChangeForceSide(r));
			Route<UserChangeNameRequest>("/user/changeName", (s, r) => a.ChangeName(r));
			Route<DefaultRequest>("/user/endTutorial", (s, r) => a.EndTutorial());
			Route<UserMarkTutorialAsViewedRequest>("/user/markTutorialAsViewed", (s, r) => a.MarkTutorialAsViewed(r));
			Route<UserRedeemPromoCodeRequest>("/user/RedeemPromoCode", (s, r) => a.RedeemPromoCode(r));
			Route<UserUseItemRequest>("/user/useItem", (s, r) => a.UseItem(r.itemId));
			Route<UserActivateItemsRequest>("/user/activateItems", (s, r) => a.ActivateItems(r));

			// Missions.
			Route<MissionBeginRequest>("/mission/begin", (s, r) => a.BeginMission(s, r));
			Route<MissionCompleteRequest>("/mission/complete", (s, r) => a.CompleteMission(s, r));
			Route<MissionRateRequest>("/mission/rate", (s, r) => a.RateMission(r));

			// Heroes, relics and towers.
			Route<BankUpgradeHeroRequest>("/bank/upgradeHero", (s, r) => a.UpgradeHero(r));
			Route<BankFastLevelUpRequest>("/bank/fastLevelUp", (s, r) => a.FastLevelUp(r));
			Route<HeroEquipRelicsRequest>("/hero/equipRelics", (s, r) => a.EquipHeroRelics(r));
			Route<RelicSellRequest>("/relic/sell", (s, r) => a.SellRelic(r));
			Route<TowerEquipRelicsRequest>("/tower/equipRelics", (s, r) => a.EquipTowerRelics(r));
			Route<DefaultRequest>("/bank/upgradeTowers", (s, r) => a.UpgradeTowers());
			Route<DefaultRequest>("/bank/unlockHeroSlot", (s, r) => a.UnlockHeroSlot());

			// Store.
			Route<BankGetHeroBoxesRequest>("/bank/getHeroBoxes", (s, r) => a.GetHeroBoxes(r));
			Route<BankBuyOfferSoftCurrencyRequest>("/bank/buyOfferSoftCurrency", (s, r) => a.BuyOffer(r.sku, r.currencyId));
			Route<BankBuyOfferAscRequest>("/bank/buyOfferAsc", (s, r) => a.BuyOfferWithCrystals(r.sku));
			Route<BankBuyItemRequest>("/bank/buyItem", (s, r) => a.BuyItem(r));
			Route<BankCloseTransactionRequest>("/bank/closeTransaction", (s, r) => a.CloseTransaction(r));
			Route<DefaultRequest>("/bank/toBeDefined", (s, r) => a.GiftCodeForCrystals());
			Route<BankGiftASCAmountRequest>("/bank/giftASCAmount", (s, r) => a.GiftCrystals(r.amount));

			// Friends and rankings (the one user has no friends).
			Route<SocialGetInboxRequest>("/social/getInbox", (s, r) => a.GetInbox(r));
			Route<SocialAcceptMessagesRequest>("/social/acceptMessages", (s, r) => a.AcceptMessages(r));
			Route<SocialSendEnergyAndReinforcementRequest>("/social/sendEnergyAndReinforcement", (s, r) => a.SendToFriends(r.friendIds));
			Route<SocialAskEnergyAndReinforcementRequest>("/social/askEnergyAndReinforcement", (s, r) => a.AskFriends(r.friendIds));
			Route<SocialUpgradeFacebookAccountRequest>("/social/upgradeFacebookAccount", (s, r) => a.UpgradeFacebookAccount(r));
			Route<SocialGetPlayingFacebookFriendsRequest>("/social/getPlayingFacebookFriends", (s, r) => a.PlayingFacebookFriends(r));
			Route<RankingWorldFbFriendsRankingRequest>("/ranking/worldFbFriendsRanking", (s, r) => a.WorldFriendsRanking(r));
			Route<RankingMissionTopRankingRequest>("/ranking/missionTopRanking", (s, r) => a.MissionTopRanking(r));

			// Events (Account.Events.cs) and arenas.
			Route<EventLandRequest>("/event/land", (s, r) => a.EventLand(r.eventId));
			Route<EventGetFriendsLeaderboardRequest>("/event/getFriendsLeaderboard", (s, r) => a.EventFriendsLeaderboard(r));
			Route<EventGetDailyLeaderboardRequest>("/event/getDailyLeaderboard", (s, r) => a.EventDailyLeaderboard(r));
			Route<EventChallengeBeginRequest>("/Event/challengeBegin", (s, r) => a.EventChallengeBegin(r));
			Route<EventChallengeCompleteRequest>("/Event/challengeComplete", (s, r) => a.EventChallengeComplete(r));
			Route<EventGetHistoricalResultRequest>("/event/getHistoricalResult", (s, r) => a.EventHistoricalResults(r));
			Route<EventGetLastDayRewardsRequest>("/event/getLastDayRewards", (s, r) => a.EventLastDayRewards(r));
			Route<EventUseItemRequest>("/event/useItem", (s, r) => a.EventUseItem(r));
			Route<ArenaLandRequest>("/arena/land", (s, r) => a.ArenaLand(r.eventId));
			Route<ArenaGetFriendsRankingRequest>("/arena/getFriendsRanking", (s, r) => a.ArenaFriendsRanking(r));
			Route<ArenaGetDailyLeaderboardRequest>("/arena/getDailyLeaderboard", (s, r) => a.ArenaDailyLeaderboard(r));
			Route<DefaultRequest>("/arena/getDailyTopRanking", (s, r) => a.ArenaDailyTopRanking());
			Route<ArenaGetHistoricalResultRequest>("/arena/getHistoricalResult", (s, r) => a.ArenaHistoricalResult(r));
			Route<ArenaBeginRequest>("/arena/begin", (s, r) => a.ArenaBegin(r));
			Route<ArenaUseItemRequest>("/arena/useItem", (s, r) => a.ArenaUseItem(r));
			Route<ArenaCompleteRequest>("/arena/complete", (s, r) => a.ArenaComplete(r));

			// The client's debug menu.
			Route<DefaultRequest>("/Debug/addAllHeroes", (s, r) => a.DebugAddAllHeroes());
			Route<DefaultRequest>("/Debug/addSoftCurrency", (s, r) => a.DebugAddCurrency("softCurrency", 10000));
			Route<DefaultRequest>("/Debug/addTickets", (s, r) => a.DebugAddTickets());
			Route<DefaultRequest>("/Debug/addEPBoost", (s, r) => a.DebugAddCurrency("EPBoost", 10));
			Route<DefaultRequest>("/Debug/addAllRelics", (s, r) => a.DebugAddAllRelics());
			Route<DefaultRequest>("/Debug/addAllConsumables", (s, r) => a.DebugAddAllConsumables());
			Route<DefaultRequest>("/Debug/unlockHeroSlot", (s, r) => a.DebugUnlockHeroSlot());
			Route<DefaultRequest>("/Debug/unlockAllMissions", (s, r) => a.DebugUnlockAllMissions());
			Route<DefaultRequest>("/Debug/addAllEnemies", (s, r) => a.DebugAddAllEnemies());
			Route<DefaultRequest>("/Debug/addTokens", (s, r) => a.DebugAddTokens());
			Route<DebugGiveRankPointsRequest>("/Debug/giveRankPoints", (s, r) => a.DebugGiveRankPoints(r.amount));
			Route<DefaultRequest>("/Debug/replenishEnergy", (s, r) => a.DebugReplenishEnergy());
			Route<DefaultRequest>("/Debug/resetUser", (s, r) => a.DebugResetUser());
			Route<DefaultRequest>("/Debug/upgradeTowers", (s, r) => a.DebugUpgradeTowers());
			Route<DefaultRequest>("/Debug/levelUpHeroes", (s, r) => a.DebugLevelHeroes(1));
			Route<DefaultRequest>("/Debug/levelDownHeroes", (s, r) => a.DebugLevelHeroes(-1));
			Route<DefaultRequest>("/Debug/fullyEvolveHeroes", (s, r) => a.DebugFullyEvolveHeroes());
		}

		/// <summary>
		/// Signs the session in when the verifier is the one the sign-in service gives for the
		/// session's token; answers the user's profile and (no) playing friends.
		/// </summary>
		private TBase Login(ClientSession session, SessionLoginRequest request)
		{
			if (request.mobageTokenVerifier != "verifier-" + session.token)
			{
				throw new Refusal(ErrorCode.Exception, "the sign-in verifier does not match the session's token");
			}
			session.signedIn = true;
			return Account.Login(request.facebookAccessToken);
		}
	}
}
