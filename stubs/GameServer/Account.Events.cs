// Stand-in for the game server's challenge events: the user's days in the event, its challenges, points, brackets, rewards and rankings.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	/// <summary>
	/// The rules of a challenge event. Each day the user lands on, the user gets the day's free
	/// tickets (topped up to DailyFreeTickets), a challenge of each difficulty and a bracket:
	/// bronze on the first day played, then the bracket the last day played ended in. A challenge
	/// costs its tickets (its boost cost when boosted), paid in the event's free and bought
	/// tickets; a won challenge gives the day's points (as the client counts them) and one of the
	/// event's roulette rewards in turn. The user plays each day in a group of its bracket with
	/// RivalCount other players; at the day's end its rank there gives the bracket tier's rewards
	/// and moves it up a bracket when within the bracket's promoted share, and the points rewards
	/// reached are given with them, once.
	/// </summary>
	public partial class Account
	{
		/// <summary>The free tickets the user has at the start of each event day it lands on.</summary>
		public const int DailyFreeTickets = 3;

		/// <summary>The other players of the user's group in its bracket each day.</summary>
		public const int RivalCount = 9;

		/// <summary>The user's points on each event day it took part in (landed on), by day id.</summary>
		public readonly Dictionary<string, int> EventPoints = new Dictionary<string, int>();

		/// <summary>The results of each day over whose rewards were given, by day id.</summary>
		private readonly Dictionary<string, EventCollectedData> eventCollected = new Dictionary<string, EventCollectedData>();

		/// <summary>The challenge begun and not yet completed.</summary>
		private EventChallengeBeginRequest begunChallenge;
		private int challengeWins;

		/// <summary>
		/// The user's data for the event's day going on: on the first landing of a day, its
		/// challenges, bracket and free tickets. Refused when the event or no day of it is on,
		/// or the user has not won the side's gate mission.
		/// </summary>
		public EventLandResponse EventLand(string eventId)
		{
			SWTDEventDM ev = RunningEvent(eventId, ErrorCode.Exception);
			EventDayDM day = CurrentDay(ev);
			string gate = Side == ForceSide.DARK_SIDE ? dm.eventControlVarsDM.missionGateDS : dm.eventControlVarsDM.missionGateLS;
			if (!string.IsNullOrEmpty(gate) && !Profile.missions.ContainsKey(gate))
			{
				throw new Refusal(ErrorCode.Exception, "mission " + gate + " opens the event");
			}
			ChallengeEventBasicData data = Profile.challengeEventUserData;
			if (data == null || data.dayId != day.id)
			{
				EventPoints[day.id] = EventPoints.TryGetValue(day.id, out int points) ? points : 0;
				Profile.currencies[ev.free_CurrencyId] = Math.Max(Amount(ev.free_CurrencyId), DailyFreeTickets);
				data = new ChallengeEventBasicData
				{
					eventPoints = EventPoints[day.id],
					currentChallenges = DayChallenges(day),
					currentBracket = (int)BracketOn(day),
					dayId = day.id,
					frenzyEndTs = 0,
					frenzyMultiplier = 1f,
				};
				Profile.challengeEventUserData = data;
			}
			return new EventLandResponse { payload = data, user = Profile };
		}

		/// <summary>
		/// The day of the event going on now (the first not over, once the event has begun); refused when none is.
		/// </summary>
		private EventDayDM CurrentDay(SWTDEventDM ev, ErrorCode code = ErrorCode.Exception)
		{
			long now = Now;
			EventDayDM day = EventDays(ev).FirstOrDefault(d => d.endTs > now);
			long start;
			if (day == null || !long.TryParse(ev.startTimestamp, out start) || now < start)
			{
				throw new Refusal(code, "no day of event " + ev.id + " is on");
			}
			return day;
		}

		private List<EventDayDM> EventDays(SWTDEventDM ev)
		{
			return dm.eventDaysDM.Values.Where(d => d.eventId == ev.id).OrderBy(d => d.dayIndex).ToList();
		}

		/// <summary>
		/// A challenge of the user's side for each difficulty it is open to, taken in turn day by day.
		/// </summary>
		private Dictionary<ChallengeDifficulty, string> DayChallenges(EventDayDM day)
		{
			Dictionary<ChallengeDifficulty, string> challenges = new Dictionary<ChallengeDifficulty, string>();
			foreach (ChallengeDifficulty difficulty in new[] { ChallengeDifficulty.EASY, ChallengeDifficulty.MEDIUM, ChallengeDifficulty.HARD })
			{
				List<ChallengeDM> open = dm.challengesDM.Values.Where(c => c.forceSide == Side && Opens(c, difficulty)).OrderBy(c => c.id).ToList();
				if (open.Count > 0)
				{
					challenges[difficulty] = open[(day.dayIndex - 1) % open.Count].id;
				}
			}
			return challenges;
		}

		private static bool Opens(ChallengeDM challenge, ChallengeDifficulty difficulty)
		{
			switch (difficulty)
			{
				case ChallengeDifficulty.EASY:
					return challenge.easyEnabled;
				case ChallengeDifficulty.HARD:
					return challenge.hardEnabled;
				default:
					return challenge.mediumEnabled;
			}
		}

		/// <summary>The bracket the user plays a day in: where the last day it played before ended it, or bronze.</summary>
		private Bracket BracketOn(EventDayDM day)
		{
			EventDayDM last = dm.eventDaysDM.Values.Where(d => d.eventId == day.eventId && d.dayIndex < day.dayIndex && EventPoints.ContainsKey(d.id)).OrderBy(d => d.dayIndex).LastOrDefault();
			return last == null ? Bracket.BRONZE : BracketAfter(last);
		}

		/// <summary>The day's bracket, one up when the user's rank was within the bracket's promoted share that day.</summary>
		private Bracket BracketAfter(EventDayDM day)
		{
			Bracket bracket = BracketOn(day);
			return Promoted(day) ? bracket + 1 : bracket;
		}

		private bool Promoted(EventDayDM day)
		{
			Bracket bracket = BracketOn(day);
			BracketPromotionDM promotion;
			if (bracket == Bracket.DIAMOND || !dm.bracketPromotionsDM.TryGetValue(bracket, out promotion) || promotion.days == null || day.dayIndex > promotion.days.Length)
			{
				return false;
			}
			int promotedCount = (int)Math.Ceiling(promotion.days[day.dayIndex - 1] * (RivalCount + 1));
			return UserRank(day) <= promotedCount;
		}

		// ---- Challenges ----

		/// <summary>
		/// Begins one of the day's challenges at its difficulty: the tickets sent must be the event's
		/// and add up to its cost (its boost cost when boosted), the deck heroes the user owns of the
		/// challenge's side within the hero slots; takes the tickets and the passive items' credits.
		/// Answers no special wave.
		/// </summary>
		public EventChallengeBeginResponse EventChallengeBegin(EventChallengeBeginRequest request)
		{
			SWTDEventDM ev = RunningEvent(request.eventId, ErrorCode.Exception);
			EventDayDM day = CurrentDay(ev);
			ChallengeEventBasicData data = Profile.challengeEventUserData;
			string challengeId;
			if (data == null || data.dayId != day.id || data.currentChallenges == null
				|| !data.currentChallenges.TryGetValue(request.challengeDifficulty, out challengeId) || challengeId != request.challengeId)
			{
				throw new Refusal(ErrorCode.Exception, "challenge " + request.challengeId + " is not one of today's");
			}
			ChallengeDM challenge = dm.challengesDM[challengeId];
			int cost = request.eventBooster ? challenge.boostCost : challenge.ticketCost;
			Dictionary<string, int> tickets = request.tickets ?? new Dictionary<string, int>();
			if (tickets.Keys.Any(id => id != ev.free_CurrencyId && id != ev.paid_CurrencyId) || tickets.Values.Any(n => n < 0) || tickets.Values.Sum() != cost)
			{
				throw new Refusal(ErrorCode.Exception, "challenge " + challengeId + " costs " + cost + " tickets");
			}
			string[] deck = request.deck ?? new string[0];
			if (deck.Length > Profile.basicUserData.heroSlots || deck.Distinct().Count() != deck.Length || deck.Any(id => dm.heroesDM[Hero(id).heroId].forceSide != challenge.forceSide))
			{
				throw new Refusal(ErrorCode.Exception, "the deck does not fit challenge " + challengeId);
			}
			foreach (KeyValuePair<string, int> pair in tickets)
			{
				Spend(pair.Key, pair.Value);
			}
			foreach (string passiveId in request.passiveItems ?? new string[0])
			{
				PassiveItemDM passive;
				if (!dm.passiveItemsDM.TryGetValue(passiveId, out passive))
				{
					throw new Refusal(ErrorCode.Exception, "no passive item " + passiveId);
				}
				Spend(KnownCurrency.softCurrency.ToString(), passive.cost);
			}
			begunChallenge = request;
			return new EventChallengeBeginResponse { user = Profile };
		}

		/// <summary>
		/// Ends the challenge begun, on the day it was begun. A win adds its points to the day's and
		/// gives the next of the event's roulette rewards; any other end gives nothing.
		/// </summary>
		public EventChallengeCompleteResponse EventChallengeComplete(EventChallengeCompleteRequest request)
		{
			SWTDEventDM ev = RunningEvent(request.eventId, ErrorCode.OutOfEventChallengeComplete);
			EventChallengeBeginRequest begun = begunChallenge;
			if (begun == null || begun.challengeId != request.challengeId)
			{
				throw new Refusal(ErrorCode.Exception, "challenge " + request.challengeId + " was not begun");
			}
			EventDayDM day = CurrentDay(ev, ErrorCode.OutOfEventChallengeComplete);
			ChallengeEventBasicData data = Profile.challengeEventUserData;
			if (data == null || data.dayId != day.id)
			{
				throw new Refusal(ErrorCode.OutOfEventChallengeComplete, "challenge " + request.challengeId + " was begun on a day that is over");
			}
			begunChallenge = null;
			AddSeenEnemies(request.seenEnemies);
			EventChallengeCompleteResponseObject payload = new EventChallengeCompleteResponseObject();
			if (request.missionResult == MissionResult.WIN)
			{
				payload.eventPoints = ChallengePoints(dm.challengesDM[begun.challengeId], begun.challengeDifficulty);
				EventPoints[day.id] += payload.eventPoints;
				data.eventPoints = EventPoints[day.id];
				RewardSetDM roulette;
				if (dm.eventRouletteRewardSetsDM.TryGetValue(DataModelBuilder.ChallengeRouletteId, out roulette) && roulette.rewardItems.Length > 0)
				{
					payload.rewardSetId = DataModelBuilder.ChallengeRouletteId;
					payload.rewardItem = roulette.rewardItems[challengeWins % roulette.rewardItems.Length];
					Give(payload.rewardItem);
				}
				challengeWins++;
			}
			return new EventChallengeCompleteResponse { payload = payload, user = Profile };
		}

		/// <summary>
		/// A won challenge's points as the client counts them: its points times the difficulty's
		/// multiplier and the multiplier of the side's tower level for that difficulty, times the
		/// elite multiplier of the offered hero when the user owns it, rounded up.
		/// </summary>
		private int ChallengePoints(ChallengeDM challenge, ChallengeDifficulty difficulty)
		{
			EventControlVarsDM vars = dm.eventControlVarsDM;
			int towerLevel = Profile.towers[Side].level;
			float points = challenge.points;
			switch (difficulty)
			{
				case ChallengeDifficulty.EASY:
					points *= vars.easyChallengeEPMultiplier;
					towerLevel = Math.Max(1, towerLevel - vars.easyChallengeTowerLevelDiff);
					break;
				case ChallengeDifficulty.HARD:
					points *= vars.hardChallengeEPMultiplier;
					towerLevel += vars.hardChallengeTowerLevelDiff;
					break;
				default:
					points *= vars.normalChallengeEPMultiplier;
					break;
			}
			EventPointsDifficultyMultiplierDM levelMultiplier;
			if (dm.eventPointsDifficultyMultipliersDM.TryGetValue(towerLevel, out levelMultiplier))
			{
				points *= levelMultiplier.multiplier;
			}
			ChallengeEliteHeroDM elite = dm.challengeEliteHeroesDM.Values.FirstOrDefault();
			HeroInstance eliteHero = elite == null ? null : Profile.heroes.Values.FirstOrDefault(h => h.heroId == elite.heroId);
			EliteEPMultiplierDM eliteMultiplier;
			if (eliteHero != null && dm.eliteEPMultiplierDM.TryGetValue(eliteHero.upgradeLevel, out eliteMultiplier))
			{
				points *= eliteMultiplier.multiplier;
			}
			return (int)Math.Ceiling(points);
		}

		public DefaultResponse EventUseItem(EventUseItemRequest request)
		{
			RunningEvent(request.eventId, ErrorCode.OutOfEventUseItem);
			return UseItem(request.itemId);
		}

		// ---- Results and rankings ----

		/// <summary>
		/// The results of a day over that the user took part in: its rank's bracket tier rewards
		/// and the points rewards it reached, given on the first ask, and whether it moved up a
		/// bracket. No results for a day the user did not play; refused for a day not over.
		/// </summary>
		public EventGetLastDayRewardsResponse EventLastDayRewards(EventGetLastDayRewardsRequest request)
		{
			EventDayDM day;
			if (string.IsNullOrEmpty(request.eventDayId) || !dm.eventDaysDM.TryGetValue(request.eventDayId, out day))
			{
				throw new Refusal(ErrorCode.Exception, "no event day " + request.eventDayId);
			}
			if (day.endTs > Now)
			{
				throw new Refusal(ErrorCode.Exception, "event day " + day.id + " is not over");
			}
			EventCollectedData collected;
			if (!eventCollected.TryGetValue(day.id, out collected) && EventPoints.ContainsKey(day.id))
			{
				collected = new EventCollectedData { change = Promoted(day), bracket = BracketAfter(day), rewards = DayRewards(day).ToArray() };
				Give(collected.rewards);
				eventCollected[day.id] = collected;
			}
			return new EventGetLastDayRewardsResponse { payload = collected, user = Profile };
		}

		private IEnumerable<RewardItem> DayRewards(EventDayDM day)
		{
			int rank = UserRank(day);
			int points = EventPoints[day.id];
			RewardSetDM rewards;
			Bracket bracket = BracketOn(day);
			EventDayBracketRewardsDM bracketRewards = dm.eventDayBracketRewardsDM.Values.FirstOrDefault(r => r.eventDayId == day.id && r.bracket == bracket);
			EventDayBracketRewardsTierDM tier = bracketRewards == null ? null : bracketRewards.eventDayBracketRewardsTiersDM.FirstOrDefault(t => t.topRank <= rank && rank <= t.bottomRank);
			if (tier != null && dm.eventRewardSetDM.TryGetValue(tier.rewardSetId, out rewards))
			{
				foreach (RewardItem item in rewards.rewardItems)
				{
					yield return item;
				}
			}
			EventPointsRewardDM levels;
			if (dm.eventPointsRewardDM.TryGetValue(day.id, out levels))
			{
				foreach (EvenPointsRewardLevels level in levels.rewardLevelPoints.Where(l => points >= l.points))
				{
					if (dm.eventRewardSetDM.TryGetValue(level.rewardSetId, out rewards))
					{
						foreach (RewardItem item in rewards.rewardItems)
						{
							yield return item;
						}
					}
				}
			}
		}

		/// <summary>The user's rank, bracket and points on each day of the event it took part in (the day going on included).</summary>
		public EventGetHistoricalResultResponse EventHistoricalResults(EventGetHistoricalResultRequest request)
		{
			SWTDEventDM ev = RunningEvent(request.eventId, ErrorCode.Exception);
			ChallengeHistoricalResult[] results = EventDays(ev).Where(d => EventPoints.ContainsKey(d.id))
				.Select(d => new ChallengeHistoricalResult { dayId = d.id, ranking = UserRank(d), bracket = BracketOn(d), points = EventPoints[d.id] })
				.ToArray();
			return new EventGetHistoricalResultResponse { payload = results, user = Profile };
		}

		/// <summary>The ranking of the user's group today (none before the user lands on the day).</summary>
		public EventGetDailyLeaderboardResponse EventDailyLeaderboard(EventGetDailyLeaderboardRequest request)
		{
			EventDayDM day = CurrentDay(RunningEvent(request.eventId, ErrorCode.Exception));
			UserScore[] scores = EventPoints.ContainsKey(day.id) ? GroupBoard(day).ToArray() : new UserScore[0];
			return new EventGetDailyLeaderboardResponse { payload = scores, user = Profile };
		}

		/// <summary>
		/// Today's ranking of the user and its Facebook friends who play, the n-th friend scoring 40 n
		/// points times the day's index (refused for a guest).
		/// </summary>
		public EventGetFriendsLeaderboardResponse EventFriendsLeaderboard(EventGetFriendsLeaderboardRequest request)
		{
			EventDayDM day = CurrentDay(RunningEvent(request.eventId, ErrorCode.Exception));
			List<Friend> playing = FriendsOf(request.accessToken);
			List<UserScore> scores = playing.Select((f, i) => new UserScore(f.userId, 40 * (i + 1) * day.dayIndex, f.name)).ToList();
			scores.Add(OwnScore(day));
			return new EventGetFriendsLeaderboardResponse { payload = Ranked(scores).ToArray(), user = Profile };
		}

		/// <summary>
		/// The day's ranking of the user's group: its rivals (the n-th scoring 60 n points, plus 10 a
		/// day's index and 40 a bracket above bronze) and the user.
		/// </summary>
		private List<UserScore> GroupBoard(EventDayDM day)
		{
			int bracket = (int)BracketOn(day);
			List<UserScore> scores = Enumerable.Range(1, RivalCount)
				.Select(i => new UserScore((UserId + 1000 + i).ToString(), 60 * i + 10 * day.dayIndex + 40 * bracket, "Rival " + i)).ToList();
			scores.Add(OwnScore(day));
			return Ranked(scores);
		}

		private UserScore OwnScore(EventDayDM day)
		{
			int points;
			UserScore own = new UserScore(UserId.ToString(), EventPoints.TryGetValue(day.id, out points) ? points : 0, Profile.basicUserData.name);
			own.rankPoints = Profile.basicUserData.rankPoints;
			return own;
		}

		/// <summary>The scores from the highest, each with its rank (the user before a rival with as many points).</summary>
		private static List<UserScore> Ranked(List<UserScore> scores)
		{
			List<UserScore> ranked = scores.OrderByDescending(s => s.score).ThenBy(s => s.userId == UserId.ToString() ? 0 : 1).ToList();
			for (int i = 0; i < ranked.Count; i++)
			{
				ranked[i].rankPosition = i + 1;
				ranked[i].pictureUrl = string.Empty;
			}
			return ranked;
		}

		private int UserRank(EventDayDM day)
		{
			return GroupBoard(day).First(s => s.userId == UserId.ToString()).rankPosition;
		}
	}
}
