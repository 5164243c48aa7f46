using UnityEngine;
using System;

public class GameCenterController : Singleton<GameCenterController> {

    const string MISSION_LEADERBOARD_ID = "MissionCompletedLeaderboard01";

    bool isFirstAuthenticated = true;

    private void Authenticate(bool showPopup = false)
    {
        if (IsGameCenterEnabled())
        {
            if (GameCenter.instance.IsUserAuthenticated())
            {
                if(showPopup) GeneratePopup();
            }
            else
            {            
                GameCenter.instance.Authenticate((bool success) =>
                        {
                            if (success)
                            {
                                Singleton<UserProfileManager>.instance.Updated += (UserProfile newUserProfile) =>
                                {
                                    ReportScoreToMissionLeaderboard(newUserProfile.userRank, null);
                                };
                                if (showPopup) GeneratePopup();
                            }
                            else if (!success)
                            {
                                Log.Warning("Could not authenticate GameCenter!!!!!");
                              
                            }
                        }
                );
            }
        }
    }

    public void AuthenticateFirstTime()
    {
        if (isFirstAuthenticated)
        {
            isFirstAuthenticated = false;
            Authenticate();
        }
    }
    public void ShowLeaderboardUI(bool showPopup = false)
    {
        if (IsGameCenterEnabled())
        {
            if (GameCenter.instance.IsUserAuthenticated())
            {
                GameCenter.instance.ShowLeaderboardUI();
            }
            else
            {
                Authenticate(showPopup);
            }
        }
    }

    public void UpdateScoreToMissionLeaderboard(Action<bool> cb)
    {
        AddScoreToMissionLeaderboard(0, cb);
    }

    public void AddScoreToMissionLeaderboard(long score,Action<bool> cb)
    {        
        long adjustedScore = score + GetCurrentScore();
        ReportScore(adjustedScore, MISSION_LEADERBOARD_ID ,cb);
    }

    public void ReportScoreToMissionLeaderboard(long score, Action<bool> cb)
    {
        ReportScore(score, MISSION_LEADERBOARD_ID, cb);
    }

    private void ReportScore(long score, string leaderboardId, Action<bool> cb)
    {
        if (IsGameCenterEnabled())
        {     
            GameCenter.instance.ReportScore(score, leaderboardId,cb );         
        }
    }

    private long GetCurrentScore()
    {
        return Singleton<UserProfileManager>.instance.userProfile.userRank;       
    }


    public bool IsGameCenterEnabled()
    {
        bool returnvalue = false;
        #if UNITY_EDITOR
        return returnvalue;
        #elif UNITY_IOS
        return returnvalue;
        #else
        return returnvalue;
        #endif
    }

    void GeneratePopup()
    {
        PopupDataModel data = PopupDataModel.Ok( Singleton<AppLocalization>.instance.Get("GameCenter_Title"),  Singleton<AppLocalization>.instance.Get("GameCenter_Message"), SceneRegistry.PopUpScene);
        PopupManager.ShowPopup(data);
    }
}
