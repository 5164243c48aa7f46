// Stand-in for the game server's social part: the user's Facebook friends who play, the inbox, energy sent and asked, and the rankings.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
	public partial class Account
	{
		/// <summary>Base address of the players' pictures (the server's picture path); the player's id follows it.</summary>
		public string PictureUrl { get; set; }

		/// <summary>The Facebook account linked to the user (its id and access token), or null for a guest.</summary>
		public string FacebookId { get; private set; }
		private string facebookToken;

		/// <summary>The other players on the server: the user's Facebook friends who play.</summary>
		private readonly List<Friend> friends = new List<Friend>();

		/// <summary>The messages the server holds for the user.</summary>
		private readonly List<InboxRecord> inbox = new List<InboxRecord>();
		private int messageCount;

		/// <summary>
		/// Another player: one of the user's Facebook friends. A friend has won the first missions of
		/// each playable world (the first friend one, the next two, and so on), and when the user
		/// last sent them energy and asked them for some (server milliseconds, 0 for never).
		/// </summary>
		public class Friend
		{
			public string userId;
			public string fbId;
			public string name;
			public Dictionary<string, int> scores = new Dictionary<string, int>();
			public long lastSentTs;
			public long lastAskedTs;
		}

		public IList<Friend> Friends
		{
			get { return friends.AsReadOnly(); }
		}

		public IList<InboxRecord> Inbox
		{
			get { return inbox.AsReadOnly(); }
		}

		// ---- Facebook ----

		/// <summary>
		/// Links the user to the Facebook account of the access token (asking the social network for
		/// the token's user and friends). On the first link the friends who play become known, with
		/// what they left for this Facebook user: the first ones sent a life, the last one asks for one.
		/// An empty token changes nothing.
		/// </summary>
		private void LinkFacebook(string accessToken)
		{
			if (string.IsNullOrEmpty(accessToken))
			{
				return;
			}
			JsonData me = Graph("me", accessToken);
			facebookToken = accessToken;
			Profile.basicUserData.isGuest = false;
			if (FacebookId == (string)me["id"])
			{
				return;
			}
			FacebookId = (string)me["id"];
			friends.Clear();
			inbox.RemoveAll(m => m.messageSource == InboxMessageType.FRIEND);
			JsonData data = Graph("me/friends", accessToken)["data"];
			for (int i = 0; i < data.Count; i++)
			{
				Friend friend = new Friend { userId = (UserId + 1 + i).ToString(), fbId = (string)data[i]["id"], name = (string)data[i]["name"] };
				foreach (WorldDM world in dm.worldsDM.Values.Where(w => w.playable && w.missionIds != null))
				{
					for (int m = 0; m < world.missionIds.Length && m <= i; m++)
					{
						friend.scores[world.missionIds[m]] = 500 + 100 * i + 50 * m;
					}
				}
				friends.Add(friend);
			}
			string energy = KnownCurrency.playingEnergy.ToString();
			for (int i = 0; i < friends.Count; i++)
			{
				InboxType type = i < friends.Count - 1 ? InboxType.REWARD : InboxType.REQUEST;
				Deliver(type, friends[i].name, new RewardItem { rewardType = RewardType.CURRENCY, rewardId = energy, rewardAmount = dm.generalConfigDM.inboxGift });
			}
		}

		/// <summary>A Graph API request to the social network (its stand-in) with the token; refused when it fails.</summary>
		private static JsonData Graph(string path, string accessToken)
		{
			FBResult answer = null;
			FB.API(path + "?access_token=" + Uri.EscapeDataString(accessToken), Facebook.HttpMethod.GET, result => answer = result);
			if (answer == null || !string.IsNullOrEmpty(answer.Error))
			{
				throw new Refusal(ErrorCode.Exception, "Facebook: " + (answer == null ? "no answer" : answer.Error));
			}
			return JsonMapper.ToObject(answer.Text);
		}

		/// <summary>The guest account becomes the Facebook account of the token.</summary>
		public DefaultResponse UpgradeFacebookAccount(SocialUpgradeFacebookAccountRequest request)
		{
			if (string.IsNullOrEmpty(request.accessToken))
			{
				throw new Refusal(ErrorCode.Exception, "no access token");
			}
			LinkFacebook(request.accessToken);
			return Answer();
		}

		/// <summary>The friends of the linked account (the token must be its own); refused for a guest.</summary>
		private List<Friend> FriendsOf(string accessToken)
		{
			if (FacebookId == null || string.IsNullOrEmpty(accessToken) || accessToken != facebookToken)
			{
				throw new Refusal(ErrorCode.Exception, "no Facebook account linked with this token");
			}
			return friends;
		}

		private Friend FriendByFacebookId(string fbId)
		{
			Friend friend = friends.FirstOrDefault(f => f.fbId == fbId);
			if (FacebookId == null || friend == null)
			{
				throw new Refusal(ErrorCode.Exception, "no friend " + fbId);
			}
			return friend;
		}

		private string PictureOf(string userId)
		{
			return (PictureUrl ?? string.Empty) + userId;
		}

		/// <summary>
		/// The friends who play, each with when the user last did the action (sent them energy, or
		/// asked them for some).
		/// </summary>
		public SocialGetPlayingFacebookFriendsResponse PlayingFacebookFriends(SocialGetPlayingFacebookFriendsRequest request)
		{
			FriendData[] payload = FriendsOf(request.accessToken).Select(f => new FriendData
			{
				userId = f.userId,
				name = f.name,
				fbId = f.fbId,
				pictureUrl = PictureOf(f.userId),
				lastTimeTs = request.socialAction == SocialRequestAction.Ask ? f.lastAskedTs : f.lastSentTs,
			}).ToArray();
			return new SocialGetPlayingFacebookFriendsResponse { payload = payload };
		}

		/// <summary>Energy and reinforcements sent to friends (by Facebook id): the time is recorded for each.</summary>
		public DefaultResponse SendToFriends(string[] friendIds)
		{
			foreach (Friend friend in (friendIds ?? new string[0]).Select(FriendByFacebookId).ToList())
			{
				friend.lastSentTs = Now;
			}
			return Answer();
		}

		/// <summary>Friends (by Facebook id) asked for energy and reinforcements: the time is recorded for each.</summary>
		public DefaultResponse AskFriends(string[] friendIds)
		{
			foreach (Friend friend in (friendIds ?? new string[0]).Select(FriendByFacebookId).ToList())
			{
				friend.lastAskedTs = Now;
			}
			return Answer();
		}

		/// <summary>For each world, the pictures of the linked account's friends who have played it.</summary>
		public WorldsFriends FriendsOnWorlds()
		{
			Dictionary<string, WorldFriends> worlds = new Dictionary<string, WorldFriends>();
			foreach (WorldDM world in dm.worldsDM.Values.Where(w => w.missionIds != null))
			{
				FriendPicture[] pictures = friends.Where(f => world.missionIds.Any(f.scores.ContainsKey))
					.Select(f => new FriendPicture { userId = f.userId, picture = PictureOf(f.userId) }).ToArray();
				if (pictures.Length > 0)
				{
					worlds[world.id] = new WorldFriends(world.id) { pictures = pictures };
				}
			}
			return new WorldsFriends { worlds = worlds };
		}

		// ---- The inbox ----

		private void Deliver(InboxType type, string userName, RewardItem reward)
		{
			messageCount++;
			inbox.Add(new InboxRecord { id = "msg-" + messageCount.ToString("D6"), inboxType = type, messageSource = InboxMessageType.FRIEND, userName = userName, rewardItem = reward });
		}

		public SocialGetInboxResponse GetInbox(SocialGetInboxRequest request)
		{
			return new SocialGetInboxResponse { payload = new Inbox { messages = inbox.ToArray() } };
		}

		/// <summary>
		/// Accepts messages of the inbox: a reward gives what it holds, a friend's request sends them
		/// what they asked for (recorded as sent); each leaves the inbox. Refused when one is not there.
		/// </summary>
		public DefaultResponse AcceptMessages(SocialAcceptMessagesRequest request)
		{
			foreach (string id in request.messageIds ?? new string[0])
			{
				InboxRecord message = inbox.FirstOrDefault(m => m.id == id);
				if (message == null)
				{
					throw new Refusal(ErrorCode.Exception, "no message " + id);
				}
				inbox.Remove(message);
				if (message.inboxType == InboxType.REWARD)
				{
					Give(message.rewardItem);
				}
				else
				{
					Friend friend = friends.FirstOrDefault(f => f.name == message.userName);
					if (friend != null)
					{
						friend.lastSentTs = Now;
					}
				}
			}
			return Answer();
		}

		// ---- Rankings ----

		/// <summary>The missions of the world that the user or a friend has won, with their scores.</summary>
		public RankingWorldFbFriendsRankingResponse WorldFriendsRanking(RankingWorldFbFriendsRankingRequest request)
		{
			WorldDM world;
			if (string.IsNullOrEmpty(request.worldId) || !dm.worldsDM.TryGetValue(request.worldId, out world))
			{
				throw new Refusal(ErrorCode.Exception, "no world " + request.worldId);
			}
			List<Friend> players = FriendsOf(request.accessToken);
			MissionLeaderboard[] missions = world.missionIds
				.Where(id => Profile.missions.ContainsKey(id) || players.Any(f => f.scores.ContainsKey(id)))
				.Select(id => Leaderboard(id, players)).ToArray();
			return new RankingWorldFbFriendsRankingResponse { payload = new WorldLeaderboard { worldId = world.id, missions = missions } };
		}

		/// <summary>The best scores of the mission among all the players, ranked.</summary>
		public RankingMissionTopRankingResponse MissionTopRanking(RankingMissionTopRankingRequest request)
		{
			MissionDM mission = Mission(request.missionId);
			return new RankingMissionTopRankingResponse { payload = Leaderboard(mission.id, friends) };
		}

		/// <summary>The scores of the user and the given friends on the mission, best first, with their rank.</summary>
		private MissionLeaderboard Leaderboard(string missionId, IEnumerable<Friend> players)
		{
			List<UserScore> scores = new List<UserScore>();
			MissionProgress progress;
			if (Profile.missions.TryGetValue(missionId, out progress))
			{
				string picture = FacebookId != null ? PictureOf(UserId.ToString()) : string.Empty;
				scores.Add(new UserScore { userId = UserId.ToString(), name = Profile.basicUserData.name, score = progress.score, pictureUrl = picture, rankPoints = Profile.basicUserData.rankPoints, basePoints = progress.score });
			}
			foreach (Friend friend in players)
			{
				int score;
				if (friend.scores.TryGetValue(missionId, out score))
				{
					scores.Add(new UserScore { userId = friend.userId, name = friend.name, score = score, pictureUrl = PictureOf(friend.userId), basePoints = score });
				}
			}
			scores = scores.OrderByDescending(s => s.score).ToList();
			for (int i = 0; i < scores.Count; i++)
			{
				scores[i].rankPosition = i + 1;
			}
			return new MissionLeaderboard { missionId = missionId, scores = scores.ToArray() };
		}
	}
}
