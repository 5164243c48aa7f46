/*
 * Shows queued promotions one at a time, and picks which promotions are due based on hero levels,
 * priority and a per-promotion record of how often and when each was last seen.
 * GetAvailablePromotions builds the queue. Each scene start takes one promotion off it and stores
 * an "id;timesSeen;lastSeenTs" record. OnNextButton pushes the same scene with the same model
 * while entries remain, then moves to the follow-up scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PromotionSceneController : SceneController
{
    public class PromotionInfo
    {
        public string id;
        public int timesSeen;
        public long lastSeenTs;

        public PromotionInfo() { }

        /// <summary>
        /// Parses "id;timesSeen;lastSeenTs". Input that is empty or has fewer than three parts
        /// keeps the defaults, and a field that fails to parse stays 0.
        /// </summary>
        public PromotionInfo(string dataString)
        {
            if (String.IsNullOrEmpty(dataString))
            {
                return;
            }

            string[] split = dataString.Split(';');
            if (split.Length < 3)
            {
                return;
            }

            id = split[0];
            int.TryParse(split[1], out timesSeen);
            long.TryParse(split[2], out lastSeenTs);
        }
    }

    public class Model : SceneModel
    {
        public Queue<PromotionDM> promotions;
        public SceneRegistry afterScene;
        public SceneModel afterSceneModel;
        public bool isPushingScene;
    }

    private Model model;

    public PrefabProxy prefabProxy;

    IEnumerator Start()
    {
        yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());

        this.model = SceneTransitionManager.CurrentSceneDM as Model;
        if (this.model == null || this.model.promotions.Count == 0)
        {
            SceneTransitionManager.PushToScene(SceneRegistry.Default);
            yield break;
        }

        int loadingId = LoadingPopupManager.ShowLoadingPopup(0f, LoadingParams.Small);

        // Each visit consumes one entry, and OnNextButton relies on that shrinking count.
        PromotionDM promotion = this.model.promotions.Dequeue();
        yield return StartCoroutine(this.prefabProxy.ChangeAssetCoroutine(promotion.assetName, promotion.bundleId, -1, true));

        KeyValueStorage promotionData = KeyValueStorage.Instance(KeyValueStorage.Storage.PROMOTION);
        var infoString = (string)promotionData.GetValue<string>(promotion.id, null);
        PromotionInfo info;
        if (infoString == null)
        {
            info = new PromotionInfo { id = promotion.id};
        }
        else
        {
            info = new PromotionInfo(infoString);
        }

        // Written back in the same three-field format the parsing constructor reads.
        info.timesSeen++;
        info.lastSeenTs = TimeUtility.ServerTs;
        promotionData.SetValue(promotion.id, info.id + ";" + info.timesSeen + ";" + info.lastSeenTs);

        LoadingPopupManager.ClearLoadingPopup(loadingId);
    }

    public void OnNextButton()
    {
        if (this.model.promotions.Count > 0)
        {
            SceneTransitionManager.PushToScene(SceneRegistry.PromotionScene, model, false);
        }
        else if (this.model.isPushingScene)
        {
            SceneTransitionManager.PushToScene(this.model.afterScene, this.model.afterSceneModel, false);
        }
        else if (model.afterScene != SceneRegistry._NULL)
        {
            SceneTransitionManager.PopToScene(this.model.afterScene, this.model.afterSceneModel);
        }
        else
        {
            OnBackButton();
        }
    }

    public static Queue<PromotionDM> GetAvailablePromotions()
    {
        var ret = new List<PromotionDM>();
        if (Singleton<InitializationManager>.instance.CurrentState != InitializationManager.State.OnlineReady)
        {
            return new Queue<PromotionDM>(ret);
        }

        var currentTime = TimeUtility.ServerTs;

        // Lowest hero level, capped at heroesMaxLevel. With heroes at 5 and 12 and a cap of 30,
        // the lowest is 5 and the highest 12. With no heroes, both end as 0.
        int missionHighest = ClientDataModel.current.entitiesControlVarsDM.heroesMaxLevel;
        int heroHighest = 0;
        foreach (HeroInstance hero in Singleton<UserProfileManager>.instance.userProfile.heroes.Values)
        {
            int heroLevel = hero.level;
            missionHighest = Mathf.Min(missionHighest, heroLevel);
            heroHighest = Mathf.Max(heroHighest, heroLevel);

        }
        missionHighest = Mathf.Min(missionHighest, heroHighest);

        if (ClientDataModel.current.promotionsDM != null && ClientDataModel.current.promotionsDM.Count > 0)
        {
            foreach (PromotionDM promotion in ClientDataModel.current.promotionsDM.Values)
            {
                if (IsPromotionAvailable(promotion, currentTime, missionHighest, heroHighest))
                {
                    ret.Add(promotion);
                }
            }
        }

        // Any priority-1 promotion wins, and all of them are kept. Otherwise only the single
        // highest priority remains; priorities 2, 5 and 3 keep only the one with 5.
        bool hasFirstPriority = ret.Find(p => p.priority == 1) != null;
        if (hasFirstPriority)
        {
            ret = ret.FindAll(p => p.priority == 1);
        }
        else if (ret.Count > 0)
        {
            ret.Sort((a,b) => b.priority - a.priority);

            var availablePromotions = new List<PromotionDM>();
            availablePromotions.Add(ret[0]);

            ret = availablePromotions;
        }
        
        return new Queue<PromotionDM>(ret);
    }

    private static bool IsPromotionAvailable(PromotionDM p, long time, int lowestLvl, int highestLvl)
    {
        // The level band must overlap the player's levels. For example, with minLvl 10, a highest
        // level of 8 rejects the promotion.
        if (highestLvl < p.minLvl || lowestLvl > p.maxLvl)
        {
            return false;
        }

        var infoString = KeyValueStorage.Instance(KeyValueStorage.Storage.PROMOTION).GetValue<string>(p.id, null);
        if (infoString != null)
        {
            var info = new PromotionInfo(infoString);
            // With frequency 3600 and lastSeenTs 1000, the promotion stays hidden until time 4600.
            if (info.timesSeen >= p.maxTimes || time < info.lastSeenTs + p.frequency)
            {
                return false;
            }
        }

        return true;
    }
}
