// Stand-in for the game server's data model: the challenge event that runs now, with its days, challenges, rewards and pages.
using System;
using System.Collections.Generic;

namespace GameServer
{
	public static partial class DataModelBuilder
	{
		/// <summary>The challenge event the model runs: three days, the second of them today (UTC).</summary>
		public const string ChallengeEventId = "EV_CHALLENGE_01";
		public const int ChallengeEventDays = 3;

		/// <summary>The tickets the event gives each day (its free currency); bought ones are EventTicketsId.</summary>
		public const string FreeTicketsId = "eventFreeTickets";

		/// <summary>The event's challenges by difficulty: each on a mission of the first planet.</summary>
		public static readonly string[] ChallengeIds = { "CH_EASY_01", "CH_MEDIUM_01", "CH_HARD_01" };

		/// <summary>The hero the event offers and gives as its main reward.</summary>
		public const string EventHeroId = "HD0003";

		/// <summary>An event day, in milliseconds.</summary>
		public const long DayLength = 86400000L;

		/// <summary>The reward sets a challenge won gives one of, in turn (the roulette after the battle).</summary>
		public const string ChallengeRouletteId = "RS_EV_ROULETTE";

		/// <summary>The id of the event's day with that index (1 to ChallengeEventDays).</summary>
		public static string EventDayId(int dayIndex)
		{
			return ChallengeEventId + "_D" + dayIndex;
		}

		/// <summary>
		/// The challenge event: it began yesterday at midnight (UTC), each day ends at the next
		/// midnight, so today is its second day; the model is built with the time it is built
		/// at (the server builds it at its start and the client takes the server's model). Every
		/// day has its bracket rewards by rank (within the bracket's group of players), its
		/// points rewards, and the share of each bracket's group that moves up a bracket.
		/// </summary>
		private static void AddEvents(ClientDataModel model)
		{
			long midnight = TimeUtility.DateTimeToMilliseconds(DateTime.UtcNow.Date);
			long start = midnight - DayLength;
			long end = start + ChallengeEventDays * DayLength;
			Currency(model, FreeTicketsId, "Free tickets");

			model.eventsDM[ChallengeEventId] = new SWTDEventDM
			{
				id = ChallengeEventId,
				sWTDEventType = SWTDEventType.CHALLENGE,
				state = SWTDEventState.ACTIVE,
				startTimestamp = start.ToString(),
				endTimeTs = end,
				free_CurrencyId = FreeTicketsId,
				paid_CurrencyId = EventTicketsId,
			};

			EventControlVarsDM vars = model.eventControlVarsDM;
			vars.specialWaveEPValue = 50;
			vars.easyChallengeEPMultiplier = 0.5f;
			vars.normalChallengeEPMultiplier = 1f;
			vars.hardChallengeEPMultiplier = 1.5f;
			vars.easyChallengeTowerLevelDiff = 1;
			vars.hardChallengeTowerLevelDiff = 1;
			vars.heroReward = EventHeroId;
			vars.heroOfferEndTs = end;
			// The first mission of the first planet opens the events to a side.
			vars.missionGateLS = CampaignMissionIds[0];
			vars.missionGateDS = CampaignMissionIds[0];
			vars.eventMainRewardHowToGetHelpPageId = "HTP_MAIN_REWARD";
			model.challengeEliteHeroesDM[EventHeroId] = new ChallengeEliteHeroDM { heroId = EventHeroId };

			// One challenge a difficulty; the hard one plays its mission a level above the campaign's.
			ChallengeDifficulty[] difficulties = { ChallengeDifficulty.EASY, ChallengeDifficulty.MEDIUM, ChallengeDifficulty.HARD };
			for (int i = 0; i < ChallengeIds.Length; i++)
			{
				model.challengesDM[ChallengeIds[i]] = new ChallengeDM
				{
					id = ChallengeIds[i],
					ticketCost = 1,
					boostCost = 2,
					missionId = CampaignMissionIds[i],
					forceSide = ForceSide.LIGHT_SIDE,
					challengeTypeReferencesDM = new ChallengeTypeReferenceDM[0],
					points = 100,
					weight = 1,
					easyEnabled = difficulties[i] == ChallengeDifficulty.EASY,
					mediumEnabled = difficulties[i] == ChallengeDifficulty.MEDIUM,
					hardEnabled = difficulties[i] == ChallengeDifficulty.HARD,
				};
				List<int> levels = model.missionDifficultiesDM[CampaignMissionIds[i]].enemyLevels;
				while (levels.Count < (int)ChallengeDifficulty.HARD)
				{
					levels.Add(levels[levels.Count - 1] + 2);
				}
			}

			Bracket[] brackets = { Bracket.BRONZE, Bracket.SILVER, Bracket.GOLD, Bracket.PLATINUM, Bracket.DIAMOND };
			for (int day = 1; day <= ChallengeEventDays; day++)
			{
				string dayId = EventDayId(day);
				model.eventDaysDM[dayId] = new EventDayDM { id = dayId, eventId = ChallengeEventId, dayIndex = day, endTs = start + day * DayLength };
				model.eventPointsRewardDM[dayId] = new EventPointsRewardDM
				{
					rewardLevelPoints = new[]
					{
						new EvenPointsRewardLevels { points = 100, rewardSetId = "RS_EV_POINTS_100" },
						new EvenPointsRewardLevels { points = 250, rewardSetId = "RS_EV_POINTS_250" },
						new EvenPointsRewardLevels { points = 500, rewardSetId = day == ChallengeEventDays ? "RS_EV_POINTS_HERO" : "RS_EV_POINTS_500" },
					},
				};
				foreach (Bracket bracket in brackets)
				{
					model.eventDayBracketRewardsDM[dayId + "_" + bracket] = new EventDayBracketRewardsDM
					{
						eventDayId = dayId,
						bracket = bracket,
						eventDayBracketRewardsTiersDM = new[]
						{
							new EventDayBracketRewardsTierDM { topRank = 1, bottomRank = 1, rewardSetId = "RS_EV_" + bracket + "_1" },
							new EventDayBracketRewardsTierDM { topRank = 2, bottomRank = 3, rewardSetId = "RS_EV_" + bracket + "_2" },
							new EventDayBracketRewardsTierDM { topRank = 4, bottomRank = 10, rewardSetId = "RS_EV_" + bracket + "_3" },
						},
					};
				}
			}
			foreach (Bracket bracket in brackets)
			{
				int scale = (int)bracket + 1;
				model.eventRewardSetDM["RS_EV_" + bracket + "_1"] = Rewards(Reward(RewardType.CURRENCY, "softCurrency", 300 * scale), Reward(RewardType.CURRENCY, "virtualCoin", 5 * scale));
				model.eventRewardSetDM["RS_EV_" + bracket + "_2"] = Rewards(Reward(RewardType.CURRENCY, "softCurrency", 200 * scale));
				model.eventRewardSetDM["RS_EV_" + bracket + "_3"] = Rewards(Reward(RewardType.CURRENCY, "softCurrency", 100 * scale));
				// The top three of a group move up (none from the highest bracket), each day.
				model.bracketPromotionsDM[bracket] = new BracketPromotionDM { bracket = bracket, days = bracket == Bracket.DIAMOND ? new[] { 0f, 0f, 0f } : new[] { 0.3f, 0.3f, 0.3f } };
			}
			model.eventRewardSetDM["RS_EV_POINTS_100"] = Rewards(Reward(RewardType.CURRENCY, "softCurrency", 200));
			model.eventRewardSetDM["RS_EV_POINTS_250"] = Rewards(Reward(RewardType.CURRENCY, FreeTicketsId, 2));
			model.eventRewardSetDM["RS_EV_POINTS_500"] = Rewards(Reward(RewardType.CURRENCY, "virtualCoin", 10));
			model.eventRewardSetDM["RS_EV_POINTS_HERO"] = Rewards(Reward(RewardType.HERO, EventHeroId, 1));
			model.eventRouletteRewardSetsDM[ChallengeRouletteId] = Rewards(
				Reward(RewardType.CURRENCY, "softCurrency", 100),
				Reward(RewardType.CURRENCY, FreeTicketsId, 1),
				Reward(RewardType.CURRENCY, "softCurrency", 250));

			// The event's art: its entry on the planet map and the header of its main reward's page.
			model.eventScreensDM["planetSelection"] = new AssetScreenDM { assetName = "Events/PlanetSelection", bundleId = UiBundle };
			model.eventScreensDM["howToPlayHeader"] = new AssetScreenDM { assetName = "Events/HowToPlayHeader", bundleId = UiBundle };
			model.eventScreensDM["firstTimeHelp1"] = new AssetScreenDM { assetName = "Events/FirstTimeHelp1", bundleId = UiBundle };
			model.eventScreensDM["firstTimeHelp2"] = new AssetScreenDM { assetName = "Events/FirstTimeHelp2", bundleId = UiBundle };
			HowToPlayPage(model, "HTP_BASICS", HowToPlayContentType.ONLY_CONTENT, null);
			HowToPlayPage(model, "HTP_TICKETS", HowToPlayContentType.ONLY_CONTENT, null);
			HowToPlayPage(model, "HTP_MAIN_REWARD", HowToPlayContentType.HEADER_AND_CONTENT, "howToPlayHeader");
			model.howToPlayFirstTimeHelpPagesDM["FTH_1"] = new HowToPlayFirstTimeHelpPageDM { order = 1, content_eventScreenId = "firstTimeHelp1" };
			model.howToPlayFirstTimeHelpPagesDM["FTH_2"] = new HowToPlayFirstTimeHelpPageDM { order = 2, content_eventScreenId = "firstTimeHelp2" };

			AddEventTexts(model);
		}

		private static void HowToPlayPage(ClientDataModel model, string id, HowToPlayContentType type, string headerScreenId)
		{
			model.howToPlayEventPagesDM[id] = new HowToPlayEventPageDM
			{
				id = id,
				titleLocalizationKey = id + "_title",
				contentTitleLocalizationKey = id + "_contentTitle",
				howToPlayContentType = type,
				contentLocalizationKey = id + "_content",
				contentHeaderEventScreenId = headerScreenId,
			};
		}

		private static void AddEventTexts(ClientDataModel model)
		{
			// key, English, Spanish, French, Italian, German
			Texts(model.localizationsDM,
				"UI_EventTitle", "Challenge Days", "Días de desafío", "Jours de défi", "Giorni di sfida", "Herausforderungstage",
				"UI_Day", "Day {0}", "Día {0}", "Jour {0}", "Giorno {0}", "Tag {0}",
				"UI_Event_Land", "Enter", "Entrar", "Entrer", "Entra", "Betreten",
				"Event_Ends_in", "Day {0} ends in", "El día {0} termina en", "Le jour {0} finit dans", "Il giorno {0} finisce tra", "Tag {0} endet in",
				"Difficulty_4", "Legendary", "Legendario", "Légendaire", "Leggendario", "Legendär",
				"PostBattle_ChallengeResult", "Challenge", "Desafío", "Défi", "Sfida", "Herausforderung",
				"ChallengeResult_Win", "Challenge won", "Desafío superado", "Défi réussi", "Sfida vinta", "Herausforderung gemeistert",
				"ChallengeResult_Lose", "Challenge lost", "Desafío perdido", "Défi perdu", "Sfida persa", "Herausforderung verloren",
				"Bracket_0", "Bronze", "Bronce", "Bronze", "Bronzo", "Bronze",
				"Bracket_1", "Silver", "Plata", "Argent", "Argento", "Silber",
				"Bracket_2", "Gold", "Oro", "Or", "Oro", "Gold",
				"Bracket_3", "Platinum", "Platino", "Platine", "Platino", "Platin",
				"Bracket_4", "Diamond", "Diamante", "Diamant", "Diamante", "Diamant",
				"PreBattleEventBoard_NoBonus", "No bonus", "Sin bonificación", "Pas de bonus", "Nessun bonus", "Kein Bonus",
				"PreBattleEventBoard_EasyBonus", "Towers one level lower", "Torres un nivel más bajas", "Tours d'un niveau inférieur", "Torri di un livello inferiore", "Türme eine Stufe niedriger",
				"PreBattleEventBoard_MediumBonus", "Towers one level lower", "Torres un nivel más bajas", "Tours d'un niveau inférieur", "Torri di un livello inferiore", "Türme eine Stufe niedriger",
				"PreBattle_UsingPaidTickets_Title", "Use bought tickets?", "¿Usar entradas compradas?", "Utiliser des tickets achetés ?", "Usare biglietti acquistati?", "Gekaufte Tickets nutzen?",
				"PreBattle_UsingPaidTickets_Message", "Your free tickets are not enough: bought tickets make up the rest.", "Tus entradas gratis no bastan: las compradas ponen el resto.", "Vos tickets gratuits ne suffisent pas : les tickets achetés complètent.", "I biglietti gratuiti non bastano: quelli acquistati coprono il resto.", "Deine Gratistickets reichen nicht: gekaufte decken den Rest.",
				"EventEndPopup_Title", "Day over", "Día terminado", "Journée terminée", "Giornata finita", "Tag vorbei",
				"EventEndPopup_DailyMessage", "The event's day is over. See your results.", "El día del evento terminó. Mira tus resultados.", "La journée de l'événement est finie. Voyez vos résultats.", "La giornata dell'evento è finita. Guarda i risultati.", "Der Eventtag ist vorbei. Sieh dir deine Ergebnisse an.",
				"EventChampionPromotion_Offer", "Special offer", "Oferta especial", "Offre spéciale", "Offerta speciale", "Sonderangebot",
				"EventChampionPromotion_NoOffer", "Event champion", "Campeón del evento", "Champion de l'événement", "Campione dell'evento", "Event-Champion",
				"EventChampionPromotion_ExclusiveSkill", "Earns more event points", "Gana más puntos de evento", "Gagne plus de points d'événement", "Guadagna più punti evento", "Bringt mehr Eventpunkte",
				"UI_CantParticipateInEventPopup_Message2", "You have no place in this event.", "No tienes plaza en este evento.", "Vous n'avez pas de place dans cet événement.", "Non hai un posto in questo evento.", "Du hast keinen Platz in diesem Event.",
				"CH_EASY_01_name", "Quick Strike", "Golpe rápido", "Frappe rapide", "Colpo rapido", "Schneller Schlag",
				"CH_EASY_01_description", "Hold the landing field.", "Defiende el campo de aterrizaje.", "Tenez le terrain d'atterrissage.", "Difendi il campo di atterraggio.", "Halte das Landefeld.",
				"CH_MEDIUM_01_name", "Crossfire", "Fuego cruzado", "Feux croisés", "Fuoco incrociato", "Kreuzfeuer",
				"CH_MEDIUM_01_description", "Hold both roads.", "Defiende los dos caminos.", "Tenez les deux routes.", "Difendi le due strade.", "Halte beide Wege.",
				"CH_HARD_01_name", "Iron Tide", "Marea de hierro", "Marée de fer", "Marea di ferro", "Eiserne Flut",
				"CH_HARD_01_description", "Stop the strider's stronger escort.", "Detén la escolta reforzada del zancudo.", "Arrêtez l'escorte renforcée de l'arpenteur.", "Ferma la scorta rinforzata del colosso.", "Halte die verstärkte Eskorte des Schreiters auf.");
			Texts(model.howToPlayLocalizationsDM,
				"HTP_BASICS_title", "Basics", "Lo básico", "Les bases", "Le basi", "Grundlagen",
				"HTP_BASICS_contentTitle", "Play challenges", "Juega desafíos", "Jouez des défis", "Gioca le sfide", "Spiele Herausforderungen",
				"HTP_BASICS_content", "Each day offers an easy, a medium and a hard challenge. Win them to earn event points.", "Cada día ofrece un desafío fácil, uno medio y uno difícil. Gánalos para sumar puntos de evento.", "Chaque jour propose un défi facile, moyen et difficile. Gagnez-les pour des points d'événement.", "Ogni giorno offre una sfida facile, media e difficile. Vincile per guadagnare punti evento.", "Jeder Tag bietet eine leichte, mittlere und schwere Herausforderung. Gewinne sie für Eventpunkte.",
				"HTP_TICKETS_title", "Tickets", "Entradas", "Tickets", "Biglietti", "Tickets",
				"HTP_TICKETS_contentTitle", "Entering a challenge", "Entrar en un desafío", "Entrer dans un défi", "Entrare in una sfida", "Eine Herausforderung betreten",
				"HTP_TICKETS_content", "A challenge costs tickets. You get free tickets each day; more are sold in the store.", "Un desafío cuesta entradas. Recibes entradas gratis cada día; hay más en la tienda.", "Un défi coûte des tickets. Vous en recevez chaque jour ; la boutique en vend d'autres.", "Una sfida costa biglietti. Ne ricevi di gratuiti ogni giorno; altri sono in negozio.", "Eine Herausforderung kostet Tickets. Du bekommst täglich Gratistickets; weitere gibt es im Shop.",
				"HTP_MAIN_REWARD_title", "Main reward", "Premio principal", "Récompense principale", "Premio principale", "Hauptpreis",
				"HTP_MAIN_REWARD_contentTitle", "Win the champion", "Gana al campeón", "Gagnez le champion", "Vinci il campione", "Gewinne den Champion",
				"HTP_MAIN_REWARD_content", "Reach 500 points on the last day to win the event's champion.", "Llega a 500 puntos el último día para ganar al campeón del evento.", "Atteignez 500 points le dernier jour pour gagner le champion.", "Raggiungi 500 punti l'ultimo giorno per vincere il campione.", "Erreiche am letzten Tag 500 Punkte, um den Champion zu gewinnen.");
		}
	}
}
