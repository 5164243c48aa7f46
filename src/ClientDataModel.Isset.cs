/*
 * Holds a static comparator that orders fast-level-up step records by their order value, plus the
 * Isset struct of one flag per named data-model entry of ClientDataModel. The comparator matches
 * the Comparison<FastLevelUpStepsDM> delegate shape, so it can be passed straight to a sort.
 */
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
public partial class ClientDataModel : TAbstractBase, TBase {
    /// <summary>
    /// Returns -1, 1 or 0 from explicit comparisons, which gives ascending order: x.order 1 and
    /// y.order 3 yields -1, so x sorts first. Ties return 0, and sorts such as List.Sort are not
    /// stable, so steps with equal order may come out in either sequence.
    /// </summary>
    private static int findFtupMessageDMWithStepsSortComparison(FastLevelUpStepsDM x, FastLevelUpStepsDM y) {
        if (x.order < y.order) {
            return -1;
        }
        if (x.order > y.order) {
            return 1;
        }
        return 0;
    }
    /// <summary>
    /// All flags start false in a new value, and because this is a struct, assigning it copies
    /// every flag rather than sharing them.
    /// </summary>
    [Serializable]
    public struct Isset {
        public bool promotionsDM;
        public bool promoCodesDM;
        public bool ftupMessagesDM;
        public bool eventsDM;
        public bool boardsDM;
        public bool challengesDM;
        public bool eventScreensDM;
        public bool lockedTowerSpotsChallengeTypesDM;
        public bool initialScrapsChallengeTypesDM;
        public bool allowedTowersChallengeTypesDM;
        public bool defensePointsChallengeTypesDM;
        public bool noHeroesChallengeTypesDM;
        public bool noConsumablesChallengeTypesDM;
        public bool eventDaysDM;
        public bool eventSpecialWavesDM;
        public bool eventControlVarsDM;
        public bool eventRewardSetDM;
        public bool rewardsGeneralConfigDM;
        public bool generalAssetsDM;
        public bool preBuiltEntitiesDM;
        public bool planetaryStarsAchievementDM;
        public bool eventPointsRewardDM;
        public bool eventDayBracketRewardsDM;
        public bool howToPlayFirstTimeHelpPagesDM;
        public bool eventUILocalizationsDM;
        public bool bracketPromotionsDM;
        public bool eventGroupMakingDM;
        public bool arenasDM;
        public bool eliteEPMultiplierDM;
        public bool arenaEventsDM;
        public bool arenaEventDaysDM;
        public bool arenaControlVarsDM;
        public bool towerSetupsDM;
        public bool arenaEnemyEventPointsDM;
        public bool eventPointsBoostDM;
        public bool arenaTop100RewardsDM;
        public bool arenaWaveConfigsDM;
        public bool arenaEnemyGroupsDM;
        public bool arenaEnemyGroupModifiersDM;
        public bool arenaEnemyFrenzyPointsDM;
        public bool arenaPowerUpsDM;
        public bool arenaLocalizationsDM;
        public bool scenarioFeaturesConfigsDM;
        public bool eventArenaSpecialWavesDM;
        public bool arenaEliteHeroesDM;
        public bool arenaEventScreensDM;
        public bool entitiesMovementSpeedModsDM;
        public bool arenaRewardSetDM;
        public bool arenaPointsRewardDM;
        public bool arenaDayBracketRewardsDM;
        public bool arenaRouletteRewardSetsDM;
    }
}
