/*
 * Singleton that owns the player's profile, merges server updates into it and notifies listeners
 * through Updated after each merge. UpdateUserProfile creates the profile on its first call and
 * afterwards replaces only the sections an update carries. Init starts a once-per-second coroutine
 * that waits for the first profile and then refills playing energy from server time. The class
 * also holds transient markers for newly unlocked levels and planets, and fetches the player's own
 * picture into the shared avatar cache.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

public class UserProfileManager : Singleton<UserProfileManager>
{
    /// <summary>
    /// A single WaitForSeconds reused by every tick of the energy loop.
    /// </summary>
    YieldInstruction waitOneSecond = new WaitForSeconds(1.0f);

    public UserProfileManager() {}

    // actual class variables
    private UserProfile   _userProfile;
    private bool          _unlockedNextDifficulty;
    /// <summary>
    /// Null means no recently unlocked level; IsMissionRecentlyUnlocked compares mission ids
    /// against it.
    /// </summary>
    private string        _newLevelUnlockedId;
    /// <summary>
    /// Cleared to an empty string; null and empty both read as no recent planet.
    /// </summary>
    private string        _newPlanetUnlockedId;
    private bool          initialized;

    // Public interface

    public void SetUnlockedNextDifficulty(bool val) 
    {
        _unlockedNextDifficulty = val;
    }

    public bool GetUnlockedNextDifficulty() 
    {
        return _unlockedNextDifficulty;
    }

    public void SetNewLevelUnlocked(string levelId)
    {
        _newLevelUnlockedId = levelId;
    }

    public void RemoveNewLevelUnlocked()
    {
        _newLevelUnlockedId = null;
    }

    public bool IsMissionRecentlyUnlocked(string missionId)
    {
        if (string.IsNullOrEmpty(missionId) || string.IsNullOrEmpty(_newLevelUnlockedId))
        {
            return false;
        }
        return _newLevelUnlockedId.Equals(missionId);
    }

    public void RemoveNewPlanetUnlocked()
    {
        _newPlanetUnlockedId = string.Empty;
    }

    public void SetNewPlanetUnlockedId(string planetId)
    {
        _newPlanetUnlockedId = planetId;
    }

    public bool IsPlanetRecentlyUnlocked()
    {
        return !String.IsNullOrEmpty(_newPlanetUnlockedId);
    }

    public String GetNewPlanetUnlockedId()
    {
        // Returns an empty string rather than null when there is no recent planet.
        return !(IsPlanetRecentlyUnlocked()) ? string.Empty : _newPlanetUnlockedId;
    }

    public bool secondLoginShown { get; set; }

    public string lastPlayedMissionUid { get; set; }

    public UserProfile userProfile { get { return _userProfile; }}

    public void AddOneEnergyPoint()
    {
        // Needs a profile created by UpdateUserProfile first.
        _userProfile.AddMissionEnergy(1);
        OnUpdated();
    }

    public delegate void UpdatedCallback(UserProfile newUserProfile);

    public event UpdatedCallback Updated;

    public delegate void AchievementUpdatedCallback(Dictionary<string, Achievement> oldAchievements,
            Dictionary<string, Achievement> newAchievements);

    public event AchievementUpdatedCallback AchievementUpdated;

    void OnUpdated()
    {
        if (Updated != null)
        {
            // Listeners receive the manager's own merged profile, not the update that was passed
            // in.
            Updated(_userProfile);
        }
    }

    public IEnumerator WaitForUserProfile() 
    {
        // Polls once per frame until the first UpdateUserProfile call has created the profile.
        while (userProfile == null)
        {
            yield return null;
        };
    }

    public void Init()
    {
        // Guard so repeated calls don't start a second energy coroutine.
        if (initialized)
            return;

        initialized = true;

        // initialize energy refilling coroutine
        StartCoroutine(EnergyRechargeCoroutine());
    }

    /// <summary>
    /// Merges an update: each section is replaced only when the update's value is non-null, so a
    /// partial update leaves the other sections as they were. The first call creates the profile
    /// and its report gatherer.
    /// </summary>
    public void UpdateUserProfile(UserProfile newUserProfile)
    {
        bool firstTime = false;

        if (_userProfile == null)
        {
            _userProfile = new UserProfile();
            _userProfile.reportGatherer = new ReportingUtils.UserProfileReport();
            firstTime = true;
        }

        if (newUserProfile.basicUserData != null)
        {
            if (!firstTime)
            {
                // Skipped on the first load, so the initial profile is not reported as a level-up.
                // Reported before the assignment, so the old basic data is still there to compare.
                Reporting.PlayerLevelUp(_userProfile, newUserProfile);
            }
            _userProfile.basicUserData = newUserProfile.basicUserData;
        }
            
        if (newUserProfile.currencies != null)
            _userProfile.currencies = newUserProfile.currencies;

        if (newUserProfile.decks != null)
            _userProfile.decks = newUserProfile.decks;

        if (newUserProfile.missions != null)
            _userProfile.missions = newUserProfile.missions;

        if (newUserProfile.heroes != null)
            _userProfile.heroes = newUserProfile.heroes;

        if (newUserProfile.towers != null)
            _userProfile.towers = newUserProfile.towers;

        if (newUserProfile.relics != null)
            _userProfile.relics = newUserProfile.relics;
            
        if (newUserProfile.activeConsumables != null)
            _userProfile.activeConsumables = newUserProfile.activeConsumables;
            
        if (newUserProfile.enemiesCollection != null)
            _userProfile.enemiesCollection = newUserProfile.enemiesCollection;

        if (newUserProfile.tutorialsViewed != null)
            _userProfile.tutorialsViewed = newUserProfile.tutorialsViewed;

        if (newUserProfile.promoCodesRedeemed != null)
            _userProfile.promoCodesRedeemed = newUserProfile.promoCodesRedeemed;

        if (newUserProfile.achievements != null)
        {
            if (AchievementUpdated != null)
            {
                // Listeners get the old and new achievement dictionaries before the replacement;
                // on the first update the old one is whatever a new UserProfile holds.
                AchievementUpdated(_userProfile.achievements, newUserProfile.achievements);
            }
            _userProfile.achievements = newUserProfile.achievements;
        }

        if (newUserProfile.missionRatings != null)
            _userProfile.missionRatings = newUserProfile.missionRatings;

        if (newUserProfile.purchases != null)
            _userProfile.purchases = newUserProfile.purchases;

        if (newUserProfile.challengeEventUserData != null)
            _userProfile.challengeEventUserData = newUserProfile.challengeEventUserData;

        if (newUserProfile.arenaEventUserData != null)
            _userProfile.arenaEventUserData = newUserProfile.arenaEventUserData;
        
        // PostRead runs after every section is merged and before listeners are notified.
        _userProfile.PostRead();
        OnUpdated();
    }

    // courouting to refill the user's playing energy
    private IEnumerator EnergyRechargeCoroutine()
    {
        // wait for user profile to be initialized 
        yield return StartCoroutine(WaitForUserProfile());

        // The cap and rate are read once, after the profile exists. A rate of zero or less ends
        // the coroutine without any refilling.
        int maxEnergy = ClientDataModel.current.generalConfigDM.maxAutoRefillEnergy;

        long rechargeRate = ClientDataModel.current.generalConfigDM.missionEnergyReplenishRate;

        string energyId = KnownCurrency.playingEnergy.ToString();

        if (rechargeRate > 0)
        {
            while (true)
            {
                yield return waitOneSecond;

                int currentValue = userProfile.missionEnergy;
                // Refills only while energy is between 0 and just below the cap.
                if (currentValue > -1 && currentValue < maxEnergy)
                {
                    long lastRecharge = userProfile.basicUserData.lastEnergyRefilledTs;
                    // Counts whole recharges since the last refill after subtracting 1000 from the
                    // elapsed time. Example: last refill 10000, server time 700000 and rate 300000
                    // give a delta of 689000 and 2 recharges. Energy 3 with a cap of 5 becomes 5,
                    // and the last refill moves to 610000, so the leftover 90000 counts toward the
                    // next recharge.
                    long delta = TimeUtility.ServerTs - lastRecharge - 1000;
                    int recharges = Mathf.FloorToInt(delta / rechargeRate);
                    // Writes the currency directly; Updated is not raised here.
                    userProfile.currencies[energyId] = Mathf.Min(maxEnergy, currentValue + recharges);
                    // The timestamp advances by every counted recharge, even when the cap clipped
                    // the energy gain.
                    userProfile.basicUserData.lastEnergyRefilledTs = lastRecharge + (recharges * rechargeRate);
                }
            }
        }
    }

    // method used to dowload self user picture
    public IEnumerator DownloadSelfUserPicture()
    {
        Log.Debug("Downloading own picture. FfbId: {0}", userProfile.socialData.facebookId);
        // in case no fbId is provided, then abort download
        if (!userProfile.IsLoggedWithFacebook)
        {
            yield break;
        }
        // creating asyncOP object to dowload user picture
        AsyncResult<Texture> asyncOpGetUserPicture = new AsyncResult<Texture>();
        // downloading user picture
        StartCoroutine(Singleton<FacebookManager>.instance.DownloadUserPicture(userProfile.socialData.facebookId, FacebookManager.PictureSize.EXTRA_BIG, FacebookManager.PictureType.small, asyncOpGetUserPicture));
        // waiting for user picture
        yield return StartCoroutine(asyncOpGetUserPicture.WaitForCompletition());
        // in case of retrieving the user picture successfully
        if (!asyncOpGetUserPicture.error && asyncOpGetUserPicture.value != null)
        {
            // setting the texture into the downloaded user profile
            userProfile.socialData.userPicture = asyncOpGetUserPicture.value;
            // Registers the picture in the avatar cache under the player's _id with an empty url.
            LeaderBoards.UserAvatarsManager.SetUserPicture(userProfile.basicUserData._id.ToString(), string.Empty, userProfile.socialData.userPicture);
            // debug
            Log.Debug("Download picture complete. userPicture Set!");
        }
    }
}
