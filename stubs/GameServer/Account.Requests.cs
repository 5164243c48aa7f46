// Stand-in for the game server's user requests: the profile changes that the client's requests ask for.
using System;
using System.Collections.Generic;
using System.Linq;
using Thrift.Protocol;

namespace GameServer
{
	public partial class Account
	{
		/// <summary>Called before each request: energy refills with time.</summary>
		public void Touch()
		{
			RefillEnergy();
		}

		// ---- The user ----

		/// <summary>The public data of a user (its decks by hero); the server knows one user only.</summary>
		public UserGetUserResponse GetUser(UserGetUserRequest request)
		{
			if (request.userId != UserId)
			{
				throw new Refusal(ErrorCode.Exception, "no user " + request.userId);
			}
			BasicUserData basic = Profile.basicUserData;
			User user = new User
			{
				name = basic.name,
				photo = string.Empty,
				rankPoints = basic.rankPoints,
				// The completed achievements; the one user is every player who has them.
				achievements = Profile.achievements.Where(a => a.Value.progress >= 1f).Select(a => new UserAchievement { achievementId = a.Key, rarity = 1f }).ToArray(),
				decks = new HeroDecks { lightSide = DeckHeroIds(Profile.decks.lightSide), darkSide = DeckHeroIds(Profile.decks.darkSide) },
				heroSlots = new HeroSlots { lightSide = basic.heroSlots, darkSide = basic.heroSlots },
			};
			return new UserGetUserResponse { payload = user };
		}

		/// <summary>
		/// The heroes (data model ids) of a deck of hero instances, as another player sees them.
		/// </summary>
		private string[] DeckHeroIds(string[] deck)
		{
			return (deck ?? new string[0]).Where(id => Profile.heroes.ContainsKey(id)).Select(id => Profile.heroes[id].heroId).ToArray();
		}

		/// <summary>
		/// Moves the user to a side. On first coming to a side without any of its heroes, the user
		/// gets the side's first hero (the first hero of the side's hero box), which makes up the
		/// side's deck.
		/// </summary>
		public UserChangeForceSideResponse ChangeForceSide(UserChangeForceSideRequest request)
		{
			ForceSide side = request.forceSide;
			if (side != ForceSide.LIGHT_SIDE && side != ForceSide.DARK_SIDE)
			{
				throw new Refusal(ErrorCode.Exception, "no side " + side);
			}
			Profile.basicUserData.currentForceSide = side;
			if (!Profile.heroes.Values.Any(h => dm.heroesDM[h.heroId].forceSide == side))
			{
				GachaOfferDM box = dm.heroStoreDM.Values.Where(o => o.forceSide == side).OrderBy(o => o.sortIndex).FirstOrDefault();
				RewardItem first = box == null ? null : BoxRewards(box).FirstOrDefault(item => item.rewardType == RewardType.HERO);
				HeroInstance hero = first == null ? null : GiveHero(first.rewardId, false);
				if (hero != null)
				{
					if (side == ForceSide.DARK_SIDE)
					{
						Profile.decks.darkSide = new[] { hero.id };
					}
					else
					{
						Profile.decks.lightSide = new[] { hero.id };
					}
				}
			}
			return new UserChangeForceSideResponse { payload = FriendsOnWorlds(), user = Profile };
		}

		/// <summary>
		/// A name of the data model's length (trimmed) made of letters, digits, spaces, '-' and '_'.
		/// </summary>
		public DefaultResponse ChangeName(UserChangeNameRequest request)
		{
			string name = (request.name ?? string.Empty).Trim();
			if (name.Length < dm.generalConfigDM.minNameLength || name.Length > dm.generalConfigDM.maxNameLength)
			{
				throw new Refusal(ErrorCode.IncorrectNameLength, "a name is " + dm.generalConfigDM.minNameLength + " to " + dm.generalConfigDM.maxNameLength + " characters long");
			}
			if (!name.All(c => char.IsLetterOrDigit(c) || c == ' ' || c == '-' || c == '_'))
			{
				throw new Refusal(ErrorCode.IncorrectName, "a name is letters, digits, spaces, '-' and '_'");
			}
			Profile.basicUserData.name = name;
			return Answer();
		}

		public DefaultResponse EndTutorial()
		{
			Profile.basicUserData.tutorialEnded = true;
			return Answer();
		}

		public DefaultResponse MarkTutorialAsViewed(UserMarkTutorialAsViewedRequest request)
		{
			Profile.tutorialsViewed = Profile.tutorialsViewed.Union(request.tutorialIds ?? new string[0]).ToArray();
			// Closed in battle too: the answer carries only the viewed list (which the client checks), not the
			// towers that would replace the ones the battle's tower stats were worked out for.
			return new DefaultResponse { user = ThriftFill.Partial(new UserProfile { tutorialsViewed = Profile.tutorialsViewed }) };
		}

		/// <summary>
		/// Redeems a promotion code of the data model once: its special rewards are given.
		/// </summary>
		public DefaultResponse RedeemPromoCode(UserRedeemPromoCodeRequest request)
		{
			KeyValuePair<string, PromoCodeDM> code = dm.promoCodesDM.FirstOrDefault(pair => pair.Key == request.promoCode || pair.Value.sKU == request.promoCode);
			if (code.Value == null)
			{
				throw new Refusal(ErrorCode.Exception, "no promotion code " + request.promoCode);
			}
			if (Profile.promoCodesRedeemed.Contains(code.Key))
			{
				throw new Refusal(ErrorCode.Exception, "promotion code " + request.promoCode + " was redeemed already");
			}
			RewardSetDM rewards;
			if (dm.specialRewardsDM.TryGetValue(code.Value.sKU ?? code.Key, out rewards))
			{
				Give(rewards.rewardItems);
			}
			Profile.promoCodesRedeemed = Profile.promoCodesRedeemed.Concat(new[] { code.Key }).ToArray();
			return Answer();
		}

		/// <summary>Uses one of the user's consumables.</summary>
		public DefaultResponse UseItem(string itemId)
		{
			if (string.IsNullOrEmpty(itemId) || !dm.consumablesDM.ContainsKey(itemId))
			{
				throw new Refusal(ErrorCode.Exception, "no consumable " + itemId);
			}
			Spend(itemId, 1);
			// Used in battle: the answer carries no profile, whose towers would replace the ones the
			// battle's tower stats were worked out for (the client counts the use down itself).
			return new DefaultResponse();
		}

		/// <summary>
		/// Readies consumables or passive items for use; each must be one the data model has and,
		/// for a consumable, one the user owns.
		/// </summary>
		public DefaultResponse ActivateItems(UserActivateItemsRequest request)
		{
			foreach (string itemId in request.itemIds ?? new string[0])
			{
				bool consumable = dm.consumablesDM.ContainsKey(itemId);
				if (!consumable && !dm.passiveItemsDM.ContainsKey(itemId))
				{
					throw new Refusal(ErrorCode.Exception, "no item " + itemId);
				}
				if (consumable && Amount(itemId) <= 0)
				{
					throw new Refusal(ErrorCode.Exception, "no " + itemId + " left");
				}
			}
			return Answer();
		}

		// ---- Heroes, relics and towers ----

		/// <summary>
		/// Evolves a hero that has reached its level cap to its next upgrade level (which raises
		/// the cap and may bring its next skill).
		/// </summary>
		public DefaultResponse UpgradeHero(BankUpgradeHeroRequest request)
		{
			HeroInstance hero = Hero(request.heroId);
			if (hero.upgradeLevel >= MaxUpgradeLevel(hero))
			{
				throw new Refusal(ErrorCode.Exception, "hero " + hero.id + " is fully evolved");
			}
			if (hero.level < LevelCap(hero))
			{
				throw new Refusal(ErrorCode.Exception, "hero " + hero.id + " has not reached its level cap");
			}
			hero.upgradeLevel++;
			return Answer();
		}

		/// <summary>
		/// Raises a hero by a fast level-up step's levels (a step of -1 levels: to its level cap),
		/// for the crystals the client shows: the per-level base costs of the levels gained, times
		/// the hero's multipliers for the step.
		/// </summary>
		public DefaultResponse FastLevelUp(BankFastLevelUpRequest request)
		{
			HeroInstance hero = Hero(request.heroId);
			FastLevelUpStepsDM step;
			if (string.IsNullOrEmpty(request.stepId) || !dm.fastLevelUpStepsDM.TryGetValue(request.stepId, out step))
			{
				throw new Refusal(ErrorCode.Exception, "no fast level-up step " + request.stepId);
			}
			int cap = LevelCap(hero);
			int target = step.levels == -1 ? cap : hero.level + step.levels;
			if (hero.level >= cap || target > cap || target <= hero.level)
			{
				throw new Refusal(ErrorCode.Exception, "hero " + hero.id + " can not gain " + step.levels + " levels");
			}
			float cost = 0f;
			for (int level = hero.level + 1; level <= target; level++)
			{
				FastLevelUpBaseCostDM baseCost;
				if (!dm.fastLevelUpBaseCostDM.TryGetValue(level.ToString(), out baseCost))
				{
					throw new Refusal(ErrorCode.Exception, "no fast level-up cost for level " + level);
				}
				cost += baseCost.baseValue;
			}
			FastLevelUpSetupDM setup;
			int index = step.order - 1;
			if (dm.fastLevelUpSetupDM.TryGetValue(hero.heroId, out setup) && setup.fastLevelUpMultiplicators != null && index >= 0 && index < setup.fastLevelUpMultiplicators.Length)
			{
				cost *= setup.fastLevelUpMultiplicators[index].baseMulti * setup.fastLevelUpMultiplicators[index].saleMulti;
			}
			Spend(KnownCurrency.virtualCoin.ToString(), (int)Math.Ceiling(cost));
			hero.level = target;
			hero.xp = Math.Max(hero.xp, UserProgression.HeroLevelToXp(dm, target));
			UpdateHeroStats(hero);
			return Answer();
		}

		/// <summary>
		/// Puts the given relics in the hero's slots (a relic in another hero's or tower's slot
		/// moves); each must be a hero relic the hero's level allows.
		/// </summary>
		public DefaultResponse EquipHeroRelics(HeroEquipRelicsRequest request)
		{
			HeroInstance hero = Hero(request.heroId);
			RelicEquipSlot[] slots = CheckRelics(request.relicSlots, RelicType.HERO, hero.level);
			Unequip(slots);
			hero.relics = slots;
			return Answer();
		}

		/// <summary>
		/// Puts the given relics in the slots of the current side's tower classes.
		/// </summary>
		public DefaultResponse EquipTowerRelics(TowerEquipRelicsRequest request)
		{
			ForceSideTowers towers = Profile.towers[Side];
			foreach (KeyValuePair<TowerClass, RelicEquipSlot[]> pair in request.towerRelics ?? new Dictionary<TowerClass, RelicEquipSlot[]>())
			{
				TowerClassInfo info = towers.towers.FirstOrDefault(t => t.id == pair.Key);
				if (info == null && (pair.Value == null || pair.Value.Length == 0))
				{
					// The client sends every class, those the side has no tower of with no relics.
					continue;
				}
				if (info == null)
				{
					throw new Refusal(ErrorCode.Exception, "no tower class " + pair.Key);
				}
				RelicEquipSlot[] slots = CheckRelics(pair.Value, RelicType.TOWER, towers.level);
				Unequip(slots);
				info.relics = slots;
			}
			return Answer();
		}

		private RelicEquipSlot[] CheckRelics(RelicEquipSlot[] slots, RelicType type, int level)
		{
			slots = slots ?? new RelicEquipSlot[0];
			if (slots.Select(s => s.relicId).Distinct().Count() != slots.Length || slots.Select(s => s.position).Distinct().Count() != slots.Length)
			{
				throw new Refusal(ErrorCode.Exception, "a relic or slot is given twice");
			}
			foreach (RelicEquipSlot slot in slots)
			{
				RelicInstance relic;
				if (string.IsNullOrEmpty(slot.relicId) || !Profile.relics.TryGetValue(slot.relicId, out relic))
				{
					throw new Refusal(ErrorCode.Exception, "no relic " + slot.relicId);
				}
				RelicDM relicDM = RelicOf(relic);
				if (relicDM.relicType != type || relicDM.levelRequirement > level)
				{
					throw new Refusal(ErrorCode.Exception, "relic " + slot.relicId + " does not fit");
				}
			}
			return slots.Select(s => new RelicEquipSlot { relicId = s.relicId, position = s.position }).ToArray();
		}

		/// <summary>Takes the relics out of every hero's and tower class's slots.</summary>
		private void Unequip(IEnumerable<RelicEquipSlot> slots)
		{
			HashSet<string> ids = new HashSet<string>(slots.Select(s => s.relicId));
			foreach (HeroInstance hero in Profile.heroes.Values)
			{
				hero.relics = hero.relics.Where(s => !ids.Contains(s.relicId)).ToArray();
			}
			foreach (ForceSideTowers towers in Profile.towers.Values)
			{
				foreach (TowerClassInfo info in towers.towers)
				{
					info.relics = info.relics.Where(s => !ids.Contains(s.relicId)).ToArray();
				}
			}
		}

		/// <summary>Sells a relic (out of any slot) for its rarity's price in credits.</summary>
		public DefaultResponse SellRelic(RelicSellRequest request)
		{
			RelicInstance relic;
			if (string.IsNullOrEmpty(request.relicId) || !Profile.relics.TryGetValue(request.relicId, out relic))
			{
				throw new Refusal(ErrorCode.Exception, "no relic " + request.relicId);
			}
			RelicRarityDM rarity;
			int price = dm.relicRaritiesDM.TryGetValue(RelicOf(relic).relicRarity, out rarity) ? rarity.price : 0;
			Unequip(new[] { new RelicEquipSlot { relicId = relic.id } });
			Profile.relics.Remove(relic.id);
			Add(KnownCurrency.softCurrency.ToString(), price);
			return Answer();
		}

		private RelicDM RelicOf(RelicInstance relic)
		{
			RelicDM relicDM;
			if (!relics.TryGetValue(relic.relicId ?? string.Empty, out relicDM))
			{
				throw new Refusal(ErrorCode.Exception, "relic " + relic.id + " is not in the data model");
			}
			return relicDM;
		}

		/// <summary>
		/// Raises the current side's towers one level, for the crystals the tower table asks for
		/// that level.
		/// </summary>
		public DefaultResponse UpgradeTowers()
		{
			ForceSideTowers towers = Profile.towers[Side];
			int next = towers.level + 1;
			TowerXPRequirementDM requirement;
			if (next > dm.entitiesControlVarsDM.towerLevelCap || !dm.towersXPRequirementsDM.TryGetValue(next.ToString(), out requirement))
			{
				throw new Refusal(ErrorCode.Exception, "the towers are at their highest level");
			}
			Spend(KnownCurrency.virtualCoin.ToString(), requirement.hardCurrencyCost);
			towers.level = next;
			towers.xp = Math.Max(towers.xp, requirement.cumulativeXP);
			return Answer();
		}

		/// <summary>Opens the second or third hero slot for its price in crystals.</summary>
		public DefaultResponse UnlockHeroSlot()
		{
			int slots = Profile.basicUserData.heroSlots;
			if (slots >= 3)
			{
				throw new Refusal(ErrorCode.Exception, "every hero slot is open");
			}
			Spend(KnownCurrency.virtualCoin.ToString(), slots <= 1 ? dm.generalConfigDM.heroSecondSlotPrice : dm.generalConfigDM.heroThirdSlotPrice);
			Profile.basicUserData.heroSlots = slots + 1;
			return Answer();
		}

		// ---- Store ----

		/// <summary>
		/// The hero boxes of a side the user can still buy, each with the heroes it can still give:
		/// those the user lacks, then those not fully evolved.
		/// </summary>
		public BankGetHeroBoxesResponse GetHeroBoxes(BankGetHeroBoxesRequest request)
		{
			Dictionary<string, string[]> boxes = new Dictionary<string, string[]>();
			foreach (GachaOfferDM offer in dm.heroStoreDM.Values)
			{
				if (offer.forceSide == request.forceSide && (offer.limitPerUser <= 0 || Purchases(offer.sKU) < offer.limitPerUser))
				{
					boxes[offer.sKU] = BoxHeroes(offer).ToArray();
				}
			}
			return new BankGetHeroBoxesResponse { payload = boxes, user = Profile };
		}

		private List<string> BoxHeroes(GachaOfferDM offer)
		{
			List<string> heroes = new List<string>();
			foreach (RewardItem item in BoxRewards(offer))
			{
				if (item.rewardType != RewardType.HERO && item.rewardType != RewardType.FULLY_EVOLVED_HERO)
				{
					continue;
				}
				HeroInstance owned = Profile.heroes.Values.FirstOrDefault(h => h.heroId == item.rewardId);
				if (owned == null)
				{
					heroes.Insert(heroes.Count(id => !Profile.heroes.Values.Any(h => h.heroId == id)), item.rewardId);
				}
				else if (owned.upgradeLevel < MaxUpgradeLevel(owned))
				{
					heroes.Add(item.rewardId);
				}
			}
			return heroes;
		}

		private RewardItem[] BoxRewards(GachaOfferDM offer)
		{
			GachaSetDM set;
			RewardSetDM rewards;
			if (dm.gachaSetsDM.TryGetValue(offer.gachaSetId ?? string.Empty, out set) && dm.gachaRewardsDM.TryGetValue(set.rewardSetId ?? string.Empty, out rewards) && rewards.rewardItems != null)
			{
				return rewards.rewardItems;
			}
			return new RewardItem[0];
		}

		/// <summary>
		/// Buys a store offer in credits (its sale price when on sale), or a hero box in the
		/// currency asked for (its sale amount in its sale currency).
		/// </summary>
		public DefaultResponse BuyOffer(string sku, string currencyId)
		{
			GachaOfferDM box = dm.heroStoreDM.Values.FirstOrDefault(o => o.sKU == sku);
			if (box != null)
			{
				BuyBox(box, string.IsNullOrEmpty(currencyId) ? null : currencyId);
				return Answer();
			}
			StoreOfferDM offer = StoreOffer(sku);
			if (offer != null)
			{
				CheckLimit(sku, offer.limitPerUser);
				Spend(KnownCurrency.softCurrency.ToString(), offer.sale ? offer.softCurrencySaleCost : offer.softCurrencyCost);
				GiveStoreRewards(sku, offer.rewardSetId);
				return Answer();
			}
			FTUPStoreOfferDM firstPurchase = dm.ftupStoreDM.Values.FirstOrDefault(o => o.sKU == sku);
			if (firstPurchase != null)
			{
				CheckLimit(sku, firstPurchase.limitPerUser);
				Spend(KnownCurrency.softCurrency.ToString(), firstPurchase.softCurrencyCost);
				GiveStoreRewards(sku, firstPurchase.rewardSetId);
				return Answer();
			}
			throw new Refusal(ErrorCode.Exception, "no offer " + sku);
		}

		/// <summary>Buys a store offer, or a hero box, in crystals.</summary>
		public BankBuyOfferAscResponse BuyOfferWithCrystals(string sku)
		{
			string crystals = KnownCurrency.virtualCoin.ToString();
			GachaOfferDM box = dm.heroStoreDM.Values.FirstOrDefault(o => o.sKU == sku);
			StoreOfferDM offer = StoreOffer(sku);
			FTUPStoreOfferDM firstPurchase = dm.ftupStoreDM.Values.FirstOrDefault(o => o.sKU == sku);
			if (box != null)
			{
				BuyBox(box, crystals);
			}
			else if (offer != null)
			{
				CheckLimit(sku, offer.limitPerUser);
				Spend(crystals, offer.sale ? offer.hardCurrencySaleCost : offer.hardCurrencyCost);
				GiveStoreRewards(sku, offer.rewardSetId);
			}
			else if (firstPurchase != null)
			{
				CheckLimit(sku, firstPurchase.limitPerUser);
				Spend(crystals, firstPurchase.hardCurrencyCost);
				GiveStoreRewards(sku, firstPurchase.rewardSetId);
			}
			else
			{
				throw new Refusal(ErrorCode.Exception, "no offer " + sku);
			}
			if (Profile.basicUserData.firstHardCurrencyPurchaseTs == 0)
			{
				Profile.basicUserData.firstHardCurrencyPurchaseTs = Now;
			}
			return new BankBuyOfferAscResponse { user = Profile };
		}

		private StoreOfferDM StoreOffer(string sku)
		{
			Dictionary<string, StoreOfferDM>[] stores =
			{
				dm.softCurrencyStoreDM, dm.energyStoreDM, dm.eventCurrencyStoreDM,
				dm.consumableStoreDM1, dm.consumableStoreDM2, dm.consumableStoreDM3,
				dm.consumableStoreDM4, dm.consumableStoreDM5, dm.consumableStoreDM6,
			};
			foreach (Dictionary<string, StoreOfferDM> store in stores)
			{
				StoreOfferDM offer = store.Values.FirstOrDefault(o => o.sKU == sku);
				if (offer != null)
				{
					return offer;
				}
			}
			return null;
		}

		private void CheckLimit(string sku, int limitPerUser)
		{
			if (limitPerUser > 0 && Purchases(sku) >= limitPerUser)
			{
				throw new Refusal(ErrorCode.Exception, "offer " + sku + " was bought " + limitPerUser + " times already");
			}
		}

		private void GiveStoreRewards(string sku, string rewardSetId)
		{
			RewardSetDM rewards;
			if (string.IsNullOrEmpty(rewardSetId) || !dm.storeRewardsDM.TryGetValue(rewardSetId, out rewards))
			{
				throw new Refusal(ErrorCode.Exception, "offer " + sku + " gives nothing");
			}
			Give(rewards.rewardItems);
			CountPurchase(sku);
		}

		/// <summary>
		/// Buys a hero box: one of the heroes it can still give (each in turn, box after box)
		/// joins or evolves, and the box's other rewards are given.
		/// </summary>
		private void BuyBox(GachaOfferDM box, string currencyId)
		{
			CheckLimit(box.sKU, box.limitPerUser);
			CurrencyAlternativeDM price = (box.currencyAlternatives ?? new CurrencyAlternativeDM[0]).FirstOrDefault(a => currencyId == null || a.currencyId == currencyId);
			if (price == null)
			{
				throw new Refusal(ErrorCode.Exception, "box " + box.sKU + " is not sold in " + currencyId);
			}
			List<string> heroes = BoxHeroes(box);
			if (heroes.Count == 0)
			{
				throw new Refusal(ErrorCode.Exception, "box " + box.sKU + " has no hero left to give");
			}
			Spend(price.currencyId, box.IsInSale(price.currencyId) ? price.saleAmount : price.amount);
			RewardItem hero = BoxRewards(box).First(item => item.rewardId == heroes[Purchases(box.sKU) % heroes.Count]);
			Give(hero);
			Give(BoxRewards(box).Where(item => item.rewardType != RewardType.HERO && item.rewardType != RewardType.FULLY_EVOLVED_HERO));
			CountPurchase(box.sKU);
		}

		/// <summary>
		/// A crystal pack or item about to be bought through the platform's bank, which credits
		/// it; the pack must be one the data model sells.
		/// </summary>
		public DefaultResponse BuyItem(BankBuyItemRequest request)
		{
			if (string.IsNullOrEmpty(request.itemPackId) || (!dm.ascPacksDM.ContainsKey(request.itemPackId) && !dm.hardCurrencyStoreDM.ContainsKey(request.itemPackId)))
			{
				throw new Refusal(ErrorCode.Exception, "no item pack " + request.itemPackId);
			}
			return Answer();
		}

		/// <summary>A platform bank transaction is over; the bank answers unpaid, so nothing is credited.</summary>
		public DefaultResponse CloseTransaction(BankCloseTransactionRequest request)
		{
			return Answer();
		}

		public GiftCodeForASCResponse GiftCodeForCrystals()
		{
			return new GiftCodeForASCResponse { user = Profile };
		}

		/// <summary>Adds crystals (the debug menu's gift).</summary>
		public DefaultResponse GiftCrystals(int amount)
		{
			Add(KnownCurrency.virtualCoin.ToString(), Math.Max(0, amount));
			return Answer();
		}

		// ---- Events and arenas (the arena's rules are in Account.Arena.cs) ----

		private SWTDEventDM RunningEvent(string eventId, ErrorCode code)
		{
			SWTDEventDM ev = null;
			if (eventId == null || !((dm.eventsDM != null && dm.eventsDM.TryGetValue(eventId, out ev)) || (dm.arenaEventsDM != null && dm.arenaEventsDM.TryGetValue(eventId, out ev))) || ev.state != SWTDEventState.ACTIVE)
			{
				throw new Refusal(code, "event " + eventId + " is not on");
			}
			return ev;
		}

		// ---- The client's debug menu ----

		public DefaultResponse DebugAddAllHeroes()
		{
			foreach (string heroId in dm.heroesDM.Keys)
			{
				if (!Profile.heroes.Values.Any(h => h.heroId == heroId))
				{
					GiveHero(heroId, false);
				}
			}
			return Answer();
		}

		public DefaultResponse DebugAddCurrency(string currencyId, int amount)
		{
			Add(currencyId, amount);
			return Answer();
		}

		/// <summary>Tickets are the events' currencies; with no event there are none to add.</summary>
		public DefaultResponse DebugAddTickets()
		{
			foreach (SWTDEventDM ev in dm.eventsDM.Values.Concat(dm.arenaEventsDM.Values))
			{
				if (!string.IsNullOrEmpty(ev.free_CurrencyId))
				{
					Add(ev.free_CurrencyId, 10);
				}
			}
			return Answer();
		}

		/// <summary>Tokens are the currencies of the token kind.</summary>
		public DefaultResponse DebugAddTokens()
		{
			foreach (CurrencyDM currency in dm.currenciesDM.Values.Where(c => c.currencyType == CurrencyType.TOKEN))
			{
				Add(currency.id, 10);
			}
			return Answer();
		}

		public DefaultResponse DebugAddAllRelics()
		{
			foreach (string relicId in relics.Keys)
			{
				GiveRelic(relicId);
			}
			return Answer();
		}

		public DefaultResponse DebugAddAllConsumables()
		{
			foreach (string consumableId in dm.consumablesDM.Keys)
			{
				Add(consumableId, 5);
			}
			return Answer();
		}

		public DefaultResponse DebugUnlockHeroSlot()
		{
			Profile.basicUserData.heroSlots = Math.Min(3, Profile.basicUserData.heroSlots + 1);
			return Answer();
		}

		/// <summary>Every mission of every planet counts as won (once, with one star) if it was not.</summary>
		public DefaultResponse DebugUnlockAllMissions()
		{
			foreach (WorldDM world in dm.worldsDM.Values.Where(w => w.playable))
			{
				foreach (string missionId in world.missionIds)
				{
					if (!Profile.missions.ContainsKey(missionId))
					{
						Profile.missions[missionId] = new MissionProgress { id = missionId, difficulty = 1, starsAmount = StarsAmount.ONE, forceSide = dm.missionsDM[missionId].forceSide };
					}
				}
			}
			return Answer();
		}

		public DefaultResponse DebugAddAllEnemies()
		{
			AddSeenEnemies(dm.enemiesDM.Keys);
			return Answer();
		}

		public DefaultResponse DebugGiveRankPoints(int amount)
		{
			Profile.basicUserData.rankPoints += amount;
			return Answer();
		}

		public DefaultResponse DebugReplenishEnergy()
		{
			Profile.currencies[KnownCurrency.playingEnergy.ToString()] = Math.Max(Amount(KnownCurrency.playingEnergy.ToString()), dm.generalConfigDM.maxAutoRefillEnergy);
			return Answer();
		}

		/// <summary>The user starts over as newly registered.</summary>
		public DefaultResponse DebugResetUser()
		{
			wins.Clear();
			Profile = NewProfile();
			return Answer();
		}

		/// <summary>Each side's towers one level up, within the towers' level cap.</summary>
		public DefaultResponse DebugUpgradeTowers()
		{
			int cap = dm.entitiesControlVarsDM.towerLevelCap;
			foreach (ForceSideTowers towers in Profile.towers.Values)
			{
				towers.level = Math.Min(towers.level + 1, cap);
				towers.xp = Math.Max(towers.xp, UserProgression.TowerLevelToXp(dm, towers.level));
			}
			return Answer();
		}

		/// <summary>Every hero one level up or down, within 1 and its level cap.</summary>
		public DefaultResponse DebugLevelHeroes(int levels)
		{
			foreach (HeroInstance hero in Profile.heroes.Values)
			{
				hero.level = Math.Min(Math.Max(hero.level + levels, 1), LevelCap(hero));
				hero.xp = UserProgression.HeroLevelToXp(dm, hero.level);
				UpdateHeroStats(hero);
			}
			return Answer();
		}

		public DefaultResponse DebugFullyEvolveHeroes()
		{
			foreach (HeroInstance hero in Profile.heroes.Values)
			{
				hero.upgradeLevel = MaxUpgradeLevel(hero);
			}
			return Answer();
		}
	}
}
