// Stand-in for the game server's arena rules: the user's arena day, a battle's ticket cost and waves, its event points and rewards, the rankings.
using System;
using System.Collections.Generic;
using System.Linq;
using Thrift.Protocol;

namespace GameServer
{
	public partial class Account
	{
		/// <summary>The arena battle begun and not yet completed: its event, waves and points multiplier.</summary>
		private class ArenaBattle
		{
			public string eventId;
			public List<string> waveIds;
			public float boostMultiplier;
		}

		private ArenaBattle arenaBattle;

		/// <summary>Arena battles completed, which turn the roulette's reward.</summary>
		private int arenaBattles;

		/// <summary>The reward set of an arena battle's roulette.</summary>
		public const string ArenaRouletteSetId = "RS_ARENA_ROULETTE";

		/// <summary>
		/// The user's arena data for the event's day going on now (by server time).
		/// </summary>
		public ArenaLandResponse ArenaLand(string eventId)
		{
			return new ArenaLandResponse { payload = ArenaDay(RunningEvent(eventId, ErrorCode.Exception)), user = Profile };
		}

		/// <summary>
		/// The user's arena data for the day going on now: a new day starts with no points, in the
		/// bronze bracket, with the user's decks as the arena's, and tops up the event's free tickets,
		/// as the challenge's does.
		/// </summary>
		private ArenaEventBasicData ArenaDay(SWTDEventDM ev)
		{
			long now = Now;
			EventDayDM day = dm.arenaEventDaysDM.Values.Where(d => d.eventId == ev.id && d.endTs > now).OrderBy(d => d.dayIndex).FirstOrDefault();
			if (day == null)
			{
				throw new Refusal(ErrorCode.Exception, "event " + ev.id + " has no day now");
			}
			ArenaEventBasicData data = Profile.arenaEventUserData;
			if (data == null || data.dayId != day.id)
			{
				Profile.currencies[ev.free_CurrencyId] = Math.Max(Amount(ev.free_CurrencyId), DailyFreeTickets);
				data = new ArenaEventBasicData
				{
					dayId = day.id,
					currentBracket = (int)Bracket.BRONZE,
					maxDailyEventPoints = 0,
					decks = new HeroDecks { lightSide = Profile.decks.lightSide.ToArray(), darkSide = Profile.decks.darkSide.ToArray() },
				};
				Profile.arenaEventUserData = data;
			}
			return data;
		}

		/// <summary>
		/// Begins an arena battle: the deck must be the user's heroes, the boost one of the data
		/// model's quantities (paid in boosters), and the ticket cost is taken from the named ticket
		/// currency first, then from the event's other one; refused when short. Answers the waves of
		/// the user's bracket with their enemy groups.
		/// </summary>
		public ArenaBeginResponse ArenaBegin(ArenaBeginRequest request)
		{
			SWTDEventDM ev = RunningEvent(request.eventId, ErrorCode.Exception);
			ArenaEventBasicData data = ArenaDay(ev);
			if (request.deck == null || request.deck.Length == 0 || request.deck.Any(id => !Profile.heroes.ContainsKey(id)))
			{
				throw new Refusal(ErrorCode.Exception, "deck of heroes the user lacks");
			}
			EventPointsBoostDM boost = dm.eventPointsBoostDM.Values.FirstOrDefault(b => b.quantity == request.epBoost);
			if (request.epBoost != 0 && boost == null)
			{
				throw new Refusal(ErrorCode.Exception, "no boost of " + request.epBoost);
			}
			if (request.ticketId != ev.free_CurrencyId && request.ticketId != ev.paid_CurrencyId)
			{
				throw new Refusal(ErrorCode.Exception, "not a ticket of " + ev.id + ": " + request.ticketId);
			}
			int cost = dm.arenaControlVarsDM.arenaTicketCost;
			string other = request.ticketId == ev.free_CurrencyId ? ev.paid_CurrencyId : ev.free_CurrencyId;
			if (Amount(request.ticketId) + Amount(other) < cost)
			{
				throw new Refusal(ErrorCode.Exception, "not enough tickets: " + (Amount(request.ticketId) + Amount(other)) + " < " + cost);
			}
			if (Amount(KnownCurrency.EPBoost.ToString()) < request.epBoost)
			{
				throw new Refusal(ErrorCode.Exception, "not enough boosters: " + Amount(KnownCurrency.EPBoost.ToString()) + " < " + request.epBoost);
			}
			int fromNamed = Math.Min(cost, Amount(request.ticketId));
			Spend(request.ticketId, fromNamed);
			Spend(other, cost - fromNamed);
			Spend(KnownCurrency.EPBoost.ToString(), request.epBoost);

			if (Side == ForceSide.DARK_SIDE)
			{
				data.decks.darkSide = request.deck;
			}
			else
			{
				data.decks.lightSide = request.deck;
			}
			Bracket bracket = (Bracket)data.currentBracket;
			List<string> waveIds = dm.arenaWaveConfigsDM.Where(w => w.Value.bracket == bracket).Select(w => w.Key).OrderBy(id => id, StringComparer.Ordinal).ToList();
			arenaBattle = new ArenaBattle { eventId = ev.id, waveIds = waveIds, boostMultiplier = boost != null ? boost.multiplier : 1f };
			ArenaWave[] waves = waveIds.Select(id => new ArenaWave
			{
				waveId = id,
				enemyGroupList = dm.arenaEnemyGroupsDM.Where(g => g.Key.StartsWith(id + "_G", StringComparison.Ordinal)).OrderBy(g => g.Key, StringComparer.Ordinal)
					.Select(g => new ArenaWaveEnemyGroup { enemyGroupId = g.Key, spawnDelay = g.Value.spawnDelay }).ToArray(),
			}).ToArray();
			return new ArenaBeginResponse { payload = new ArenaBeginResponsePayLoad { waves = waves }, user = Profile };
		}

		public DefaultResponse ArenaUseItem(ArenaUseItemRequest request)
		{
			RunningEvent(request.eventId, ErrorCode.OutOfEventUseItem);
			return UseItem(request.itemId);
		}

		/// <summary>
		/// Ends the begun arena battle: its event points as the client counts them (each kill's
		/// points by the enemy's level in its wave, timed kills times the enemy's timed multiplier,
		/// frenzy kills times frenzyMultiplierPerKill, the special wave's value when stopped, all
		/// times the boost), the day's best kept, and (but for a retreat) the roulette's next reward
		/// given. Refused with no battle begun for the event.
		/// </summary>
		public ArenaCompleteResponse ArenaComplete(ArenaCompleteRequest request)
		{
			SWTDEventDM ev = RunningEvent(request.eventId, ErrorCode.OutOfEventChallengeComplete);
			if (arenaBattle == null || arenaBattle.eventId != ev.id)
			{
				throw new Refusal(ErrorCode.OutOfEventChallengeComplete, "no arena begun for " + request.eventId);
			}
			ArenaBattle battle = arenaBattle;
			arenaBattle = null;
			ArenaEventBasicData data = ArenaDay(ev);

			float total = KillPoints(battle, request.frenzyKills, dm.arenaControlVarsDM.frenzyMultiplierPerKill) + KillPoints(battle, request.regularKills, 1f);
			int specialWavePoints = request.didStopSpecialWave ? dm.arenaControlVarsDM.specialWaveEPValue : 0;
			int totalPoints = ((total + specialWavePoints) * battle.boostMultiplier).CeilToInt();
			data.maxDailyEventPoints = Math.Max(data.maxDailyEventPoints, totalPoints);

			ArenaCompleteResponseObject payload = new ArenaCompleteResponseObject { baseEventPoints = total.CeilToInt(), specialWavePoints = specialWavePoints, totalEventPoints = totalPoints };
			RewardSetDM roulette;
			if (request.missionResult != MissionResult.RETREAT && dm.arenaRouletteRewardSetsDM.TryGetValue(ArenaRouletteSetId, out roulette) && roulette.rewardItems.Length > 0)
			{
				payload.rewardSetId = ArenaRouletteSetId;
				payload.rewardItem = roulette.rewardItems[arenaBattles % roulette.rewardItems.Length];
				arenaBattles++;
				Give(payload.rewardItem);
			}
			return new ArenaCompleteResponse { payload = payload, user = Profile };
		}

		/// <summary>The points of the kills of the battle's waves (by wave, enemy and timer kind), as the client counts them.</summary>
		private float KillPoints(ArenaBattle battle, Dictionary<string, Dictionary<string, Dictionary<ArenaEnemyTimerType, int>>> kills, float multiplier)
		{
			float total = 0;
			if (kills == null)
			{
				return total;
			}
			foreach (KeyValuePair<string, Dictionary<string, Dictionary<ArenaEnemyTimerType, int>>> wave in kills)
			{
				if (!battle.waveIds.Contains(wave.Key))
				{
					throw new Refusal(ErrorCode.OutOfEventChallengeComplete, "kills in a wave not of the battle: " + wave.Key);
				}
				int level = dm.arenaWaveConfigsDM[wave.Key].enemyLevel;
				foreach (KeyValuePair<string, Dictionary<ArenaEnemyTimerType, int>> enemy in wave.Value)
				{
					ArenaEnemyEventPointsDM points;
					if (!dm.arenaEnemyEventPointsDM.TryGetValue(enemy.Key, out points))
					{
						continue;
					}
					float value = UserProfile.CalculateCurveValueFloat(points.minEP, points.maxEP, dm.arenaControlVarsDM.enemiesMaxLevel, level, dm.arenaControlVarsDM.enemiesEventPointsCurveMod);
					foreach (KeyValuePair<ArenaEnemyTimerType, int> count in enemy.Value)
					{
						float timed = count.Key == ArenaEnemyTimerType.WITH_TIMER ? points.timedMultiplier : 1f;
						total += (float)Math.Ceiling((float)Math.Ceiling(value * timed) * multiplier) * count.Value;
					}
				}
			}
			return total.CeilToInt();
		}

		// ---- Rankings ----

		/// <summary>
		/// The day's arena scores of the user (its best battle of the day) and of the given friends
		/// (a friend's score is set by its place among the friends: 100, 250, 400…), unranked.
		/// </summary>
		private List<ArenaUserScore> ArenaScores(IEnumerable<Friend> players)
		{
			List<ArenaUserScore> scores = new List<ArenaUserScore>();
			ArenaEventBasicData data = Profile.arenaEventUserData;
			HeroDecks decks = data != null ? data.decks : null;
			string[] deck = decks == null ? new string[0] : (Side == ForceSide.DARK_SIDE ? decks.darkSide : decks.lightSide);
			scores.Add(new ArenaUserScore
			{
				userId = UserId.ToString(),
				name = Profile.basicUserData.name,
				pictureUrl = FacebookId != null ? PictureOf(UserId.ToString()) : string.Empty,
				score = data != null ? data.maxDailyEventPoints : 0,
				heroesId = deck.Where(id => Profile.heroes.ContainsKey(id)).Select(id => Profile.heroes[id].heroId).ToArray(),
			});
			foreach (Friend friend in players)
			{
				scores.Add(new ArenaUserScore
				{
					userId = friend.userId,
					name = friend.name,
					pictureUrl = PictureOf(friend.userId),
					score = 100 + 150 * friends.IndexOf(friend),
					heroesId = new string[0],
				});
			}
			return scores;
		}

		/// <summary>Best first, ranked from 1.</summary>
		private static ArenaUserScore[] Ranked(List<ArenaUserScore> scores)
		{
			ArenaUserScore[] ranked = scores.OrderByDescending(s => s.score).ToArray();
			for (int i = 0; i < ranked.Length; i++)
			{
				ranked[i].rankPosition = i + 1;
			}
			return ranked;
		}

		/// <summary>The day's leaderboard of the user's bracket: the user and every player the server knows.</summary>
		public ArenaGetDailyLeaderboardResponse ArenaDailyLeaderboard(ArenaGetDailyLeaderboardRequest request)
		{
			SWTDEventDM ev = RunningEvent(request.eventId, ErrorCode.Exception);
			ArenaDay(ev);
			return new ArenaGetDailyLeaderboardResponse { payload = Ranked(ArenaScores(friends)), user = Profile };
		}

		/// <summary>The day's top players of the running arena (the request names no event): the user and every player known.</summary>
		public ArenaGetDailyTopRankingResponse ArenaDailyTopRanking()
		{
			SWTDEventDM ev = dm.arenaEventsDM.Values.FirstOrDefault(e => e.state == SWTDEventState.ACTIVE);
			RunningEvent(ev != null ? ev.id : null, ErrorCode.Exception);
			return new ArenaGetDailyTopRankingResponse { payload = Ranked(ArenaScores(friends)), user = Profile };
		}

		/// <summary>The user and its Facebook friends (the token must be the linked account's).</summary>
		public ArenaGetFriendsRankingResponse ArenaFriendsRanking(ArenaGetFriendsRankingRequest request)
		{
			RunningEvent(request.eventId, ErrorCode.Exception);
			return new ArenaGetFriendsRankingResponse { payload = Ranked(ArenaScores(FriendsOf(request.accessToken))), user = Profile };
		}

		/// <summary>Results of the arena's past days: none are kept.</summary>
		public ArenaGetHistoricalResultResponse ArenaHistoricalResult(ArenaGetHistoricalResultRequest request)
		{
			RunningEvent(request.eventId, ErrorCode.Exception);
			return new ArenaGetHistoricalResultResponse { payload = new EventHistoricalResult[0], user = Profile };
		}
	}
}
