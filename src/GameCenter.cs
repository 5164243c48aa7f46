using System.Collections.Generic;
using System;
using UnityEngine.SocialPlatforms;
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;

/// <summary>
/// Wraps Social.localUser and keeps a local id-to-achievement cache, filled only after a successful
/// load, so that progress can be added on top of the last known value.
/// </summary>
public class GameCenter
{
    static GameCenter _instance = null;
    public Action FunctionAuthenticate;
    Dictionary<string, IAchievement> achievements;

    public GameCenter()
    {
        this.achievements = new Dictionary<string, IAchievement>();
    }

    /// <summary>
    /// Gets the singleton instance of GameCenter.
    /// </summary>
    /// <value>The instance.</value>
    public static GameCenter instance
    {
        get
        {
            // The first access creates the instance and starts authentication through Initialize;
            // later accesses return the same object without authenticating again.
            if (_instance == null)
            {
                _instance = new GameCenter();
                _instance.FunctionAuthenticate = _instance.Initialize;
                _instance.FunctionAuthenticate();
            }
            return _instance;
        }
    }
    
    /// <summary>
    /// Only the first caller's callback runs. If the instance already exists, cb is ignored and
    /// never invoked.
    /// </summary>
    public static GameCenter Instance(Action cb)
    {
        if (_instance == null)
        {
            _instance = new GameCenter();
            _instance.FunctionAuthenticate = cb;
            _instance.FunctionAuthenticate();
        }
        return _instance;
    }

    /// <summary>
    /// Authenticates with GameCenter.
    /// </summary>
    public void Authenticate(Action<bool> cb)
    {
        Social.localUser.Authenticate(cb);
    }

    public void Initialize()
    {
        // Skips the platform call when a user is already signed in, so repeated access does not
        // prompt again.
        if(!IsUserAuthenticated())
        {
            Authenticate(ProcessAuthentication);
        }
    }
     
    /// <summary>
    /// Checks if the user is authenticated or not.
    /// </summary>
    /// <returns><c>true</c>, if user is authenticated <c>false</c> otherwise.</returns>
    public bool IsUserAuthenticated()
    {
        return Social.localUser.authenticated;
    }

    /// <summary>
    /// Shows the achievement UI.
    /// </summary>
    public void ShowAchievementUI()
    {
        if (IsUserAuthenticated())
        {
            Social.ShowAchievementsUI();
        }
    }

    /// <summary>
    /// Shows the leaderboard UI.
    /// </summary>
    public void ShowLeaderboardUI()
    {
        if (IsUserAuthenticated())
        {
            // Show default leaderboard
            Social.ShowLeaderboardUI();
        }
    }

    /// <summary>
    /// Add achievement progress for a specified achievementID
    /// </summary>
    /// <returns><c>true</c>, if add achievement progress was successful, <c>false</c> otherwise.</returns>
    /// <param name="achievementID">Achievement ID of the achievement to fetch.</param>
    /// <param name="percentageToAdd">Percentage to add.</param>
    public bool AddAchievementProgress(string achievementID, float percentageToAdd)
    {
        // Relies on the cache. Before the first load completes, this returns null and the progress
        // is reported as if it were the first.
        var achievement = GetAchievement(achievementID);

        if (achievement != null)  // if has some progress
        {
            // Adds to the cached percentage. For example, 40 cached plus 25 reports 65; the sum is
            // not capped at 100 here.
            return ReportAchievementProgress(achievementID, (float)achievement.percentCompleted + percentageToAdd);
        }
        else
        {
            return ReportAchievementProgress(achievementID, percentageToAdd);    // first progress
        }
    }

    /// <summary>
    /// Reports progress of an achievement. Should be called after authentication succeeds.
    /// </summary>
    /// <returns>True if the user was authenticated and achievement is reported.</returns>
    /// <param name="achievementID">Achievement ID of the achievement to report.</param> 
    /// <param name="progressCompleted">Progress (percentage) completed.</param>
    public bool ReportAchievementProgress(string achievementID, float progressCompleted)
    {
        if (Social.localUser.authenticated)
        {
            // if achievement not already completed report it; if it is don't report it
            if (!IsAchievementComplete(achievementID))
            {
                // The report callback may run after this method returns, so success can still be
                // false when it is returned even if the report later succeeds.
                bool success = false;
                Social.ReportProgress(achievementID, progressCompleted, result =>
                {
                    if (result == true)
                    {
                        success = true;
                        // Reloads the cache so the next AddAchievementProgress builds on the
                        // updated percentage.
                        LoadAchievements();
                        Debug.Log("Successfully reported progress");
                    }
                    else
                    {
                        success = false;
                        Debug.Log("Failed to report progress");
                    }
                });

                return success;
            }
            // Completed achievements count as success without contacting the service.
            return true;        // if it's complete, return true.
        }
        else
        {
            Debug.Log("ERROR: GameCenter user not authenticated");
            return false;
        }
    }

    /// <summary>
    /// Resets the achievements.
    /// </summary>
    public void ResetAchievements()
    {
        GameCenterPlatform.ResetAllAchievements(ResetAchievementsHandler);
    }

    /// <summary>
    /// Loads achievements
    /// </summary>
    void LoadAchievements()
    {
        Social.LoadAchievements(ProcessLoadedAchievements);
    }

  
    /// <summary>
    /// Processes authentication.
    /// </summary>
    /// <param name="success">If set to <c>true</c> authentication successful.</param>
    public void ProcessAuthentication(bool success)
    {
        if (success == true)
        {
            Debug.Log("Authenticated, checking achievements");
            LoadAchievements();
            // Display Default Banner
            GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);
        }
        else
        {
            Debug.Log(" Failed to authenticate");
        }
    }


 

    /// <summary>
    /// Processes the loaded achievements.
    /// </summary>
    /// <param name="achievements">Loaded achievements.</param>
    void ProcessLoadedAchievements(IAchievement[] achievements)
    {
        // Clears the cache before refilling it, so an empty result leaves no stale entries behind.
        this.achievements.Clear();

        if (achievements.Length == 0)
        {
            Debug.Log(" Error: no achievements found");
        }
        else
        {
            Debug.Log(" Got " + achievements.Length + " achievements");

            // add fetched achievements to local dictionary
            foreach (IAchievement achievement in achievements)
            {
                // Add throws if the service returns two achievements with the same id.
                this.achievements.Add(achievement.id, achievement);
            }
        }
    }

    /// <summary>
    /// Determines if achievement is complete by the specified achievementID.
    /// </summary>
    /// <returns><c>true</c> if achievement is complete, <c>false</c> otherwise.</returns>
    /// <param name="achievementID">Achievement ID to test for completion.</param>
    bool IsAchievementComplete(string achievementID)
    {
        var achievement = GetAchievement(achievementID);

        return (achievement != null) && (achievement.completed == true);
    }
    
    /// <summary>
    /// Gets an achievement by its ID.
    /// </summary>
    /// <returns>The achievement.</returns>
    /// <param name="achievementID">Achievement ID of the achievement to fetch.</param>
    IAchievement GetAchievement(string achievementID)
    {
        IAchievement achievement;
        achievements.TryGetValue(achievementID, out achievement);
        return achievement;
    }

    /// <summary>
    /// Resets the achievements handler.
    /// </summary>
    /// <param name="status">If set to <c>true</c> status.</param>
    void ResetAchievementsHandler(bool status)
    {
        if (status == true)
        {
            // Clears the cache at once so lookups made before the reload finishes see no progress.
            achievements.Clear();
            LoadAchievements();
            Debug.Log("Achievements successfully resetted!");
        }
        else
        {
            Debug.Log("Achievements reset failure!");
        }
    }

    /// <summary>
    /// Report a players score to the leaderboard
    /// </summary>
    /// <param name="score">The players score</param>
    /// <param name="leaderboardId">The leaderboard to add the score to.</param>
    /// <param name="cb">The callback after the score has been reported.</param>
    public void ReportScore(long score, string leaderboardId, Action<bool> cb)
    {
        if (IsUserAuthenticated()){
            Social.ReportScore(score, leaderboardId, cb);
        }
        else
        {
            Log.Debug("Error: No scores Reported");
        }
    }

    /// <summary>
    /// Gets the scores for a leaderboard.
    /// </summary>
    /// <param name="leaderboardId">The leaderboard to fetch the scores for.</param>
    /// <param name="cb">The callback to call after the leaderboard has been reported.</param>
    public void LoadScores(string leaderboardId, Action<IScore[]> cb)
    {
        if (IsUserAuthenticated()) {
            Social.LoadScores(leaderboardId, cb);
        }
        else
        {
            Log.Debug("Error: No scores loaded");
        }
    }


}
