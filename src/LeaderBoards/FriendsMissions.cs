/*
 * Keeps an in-memory cache of friends' leaderboards per world and notifies listeners through
 * worldLeaderboardUpdated when it changes. Each world holds per-mission score lists. Data arrives
 * in two ways: as a whole world from the server ranking request, which goes through
 * SetWorldLeaderBoard, or one score at a time through AddUserToLeaderBoard, which merges into a
 * mission and then calls SetMissionLeaderBoard. AddCurrentUserToWorldRanking seeds a world from
 * the client data model when nothing is cached and then pushes in the local player's own mission
 * scores. GetMissionProgressByWorld reshapes a cached world into a view that groups players under
 * the mission after the furthest one they have a score in.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace LeaderBoards
{
    public static class FriendsMissions
    {
        public delegate void WorldLeaderboardUpdated(string worldId);
        /// <summary>
        /// Raised with the world id after most changes. Some paths change the cache without raising
        /// it: the branch of SetMissionLeaderBoard that appends a mission to an existing world, and
        /// the new-world and new-mission branches of AddUserToLeaderBoard.
        /// </summary>
        public static event WorldLeaderboardUpdated worldLeaderboardUpdated;

        /// <summary>
        /// Set at the start of GetNewFacebookFriendsWorldRanking and cleared only after its
        /// listeners have been notified, whether the request succeeded or failed.
        /// </summary>
        public static bool isLoadingFacebookWorldRanking = false;
        
        /// <summary>
        /// SetWorldLeaderBoard and SetMissionLeaderBoard replace a world with a matching id instead
        /// of appending another, and lookups use the first match.
        /// </summary>
        private static List<WorldLeaderboard> worlds = new List<WorldLeaderboard>();

        /// <summary>
        /// Coroutine that issues the ranking request and yields once per frame until the callback
        /// has run, so a caller can yield on it to wait for the result.
        /// </summary>
        public static IEnumerator GetNewFacebookFriendsWorldRanking(string worldId, string accessToken)
        {
            isLoadingFacebookWorldRanking = true;
            bool requestReady = false;            
            // The callback only stores the payload and sets requestReady; the loop below resumes
            // once that flag is set.
            Singleton<SessionManager>.instance.GetWorldFacebookFriendsRanking(worldId, accessToken, (Error error, RankingWorldFbFriendsRankingResponse obj) =>
                {
                    if (error != null)
                    {
                        Log.Error("Error in GetWorldFacebookFriendsRanking Call: " + error.message);
                    }
                    else
                    {
                        SetWorldLeaderBoard(obj.payload);
                    }

                    requestReady = true;
                });
            while (requestReady == false)
            {
                yield return null;
            }
            // Raised even when the request failed, so listeners can react to loading ending. After
            // a success this is the second notification, because SetWorldLeaderBoard already
            // raised one.
            if (worldLeaderboardUpdated != null)
            {
                worldLeaderboardUpdated(worldId);
            }
            isLoadingFacebookWorldRanking = false;
        }

        /// <summary>
        /// Stores a whole world, replacing any cached world with the same id so the list never
        /// gains a duplicate, then raises the event.
        /// </summary>
        public static void SetWorldLeaderBoard(WorldLeaderboard leaderBoard)
        {
            int index = worlds.FindIndex(s => s.worldId == leaderBoard.worldId);            
            if(index == -1)
            {
                worlds.Add(leaderBoard);
            }
            else
            {
                worlds[index] = leaderBoard;
            }
            if (worldLeaderboardUpdated != null)
            {
                worldLeaderboardUpdated(leaderBoard.worldId);
            }
        }

        /// <summary>
        /// Adds or replaces one mission in a cached world, creating the world with just this
        /// mission when none exists. A replaced mission keeps its position in the array; a new
        /// mission goes to the end.
        /// </summary>
        public static void SetMissionLeaderBoard(string worldId, MissionLeaderboard leaderboard)
        {
            int index = worlds.FindIndex(s => s.worldId == worldId);
            if (index == -1)
            {
                worlds.Add(new WorldLeaderboard(worldId, new MissionLeaderboard[] { leaderboard }));
            }
            else
            {
                int missionIndex = GetMissionIndex(worlds[index].missions, leaderboard.missionId);
                if (missionIndex == -1)
                {
                    // Arrays can't grow, so the list is copied, extended and written back as a new
                    // array. This branch returns before the event below.
                    List<MissionLeaderboard> missions = worlds[index].missions.ToList();
                    missions.Add(leaderboard);
                    worlds[index].missions = missions.ToArray();
                    return;
                }
                else
                {
                    worlds[index].missions[missionIndex] = leaderboard;
                }
            }
            if (worldLeaderboardUpdated != null)
            {
                worldLeaderboardUpdated(worldId);
            }
        }

        /// <summary>
        /// Linear search that returns the first index whose missionId matches, or -1 for a null or
        /// empty array or when nothing matches.
        /// </summary>
        private static int GetMissionIndex(MissionLeaderboard[] missions, string missionId)
        {
            if (missions == null || missions.Length == 0)
            {
                return -1;
            }
            int missionIndex = -1;
            for (int index = 0, count = missions.Length; index < count; index++)
            {
                if (missions[index].missionId == missionId)
                {
                    missionIndex = index;
                    break;
                }
            }
            return missionIndex;
        }

        public static WorldLeaderboard GetWorldLeaderBoard(string worldId)
        {
            // Null entries are skipped; when no world matches, the miss is logged and null is
            // returned.
            int index = worlds.FindIndex(s => s != null && s.worldId == worldId);
            if (index == -1)
            {
                Log.Info("World leaderboard for worldId {0} not found", worldId);
                return null;
            }
            return worlds[index];
        }

        /// <summary>
        /// Makes sure the local player's scores are present in a world's leaderboard, then raises
        /// the event.
        /// </summary>
        public static void AddCurrentUserToWorldRanking(string worldId)
        {
            WorldLeaderboard leaderBoard = GetWorldLeaderBoard(worldId);
            if (leaderBoard == null)
            {
                Log.Info("There is no enough data to add user to world leaderboard: {0}", worldId);
                // With no cached world, a skeleton is built from the data model's mission ids for
                // this world, one empty MissionLeaderboard per id in the same order. If the data
                // model has no such world or no mission ids, nothing is built and the method
                // returns below.
                if (ClientDataModel.current.worldsDM.ContainsKey(worldId) && ClientDataModel.current.worldsDM[worldId].missionIds != null && ClientDataModel.current.worldsDM[worldId].missionIds.Length > 0)
                {
                    leaderBoard = new WorldLeaderboard
                    {
                        worldId = worldId
                    };
                    leaderBoard.missions = new MissionLeaderboard[ClientDataModel.current.worldsDM[worldId].missionIds.Length];
                    for (int index = 0, count = leaderBoard.missions.Length; index < count; index++)
                    {
                        leaderBoard.missions[index] = new MissionLeaderboard()
                        {
                            missionId = ClientDataModel.current.worldsDM[worldId].missionIds[index]
                        };
                    }
                    SetWorldLeaderBoard(leaderBoard);
                }
            }
            if (leaderBoard == null || leaderBoard.missions == null)
            {
                return;
            }
            // Only missions the player has progress for are touched. AddUserToLeaderBoard keeps
            // the higher of the stored and new score, so running this again never lowers a score.
            for (int index = 0; index < leaderBoard.missions.Length; index++)
            {
                if (Singleton<UserProfileManager>.instance.userProfile.missions != null &&
                    Singleton<UserProfileManager>.instance.userProfile.missions.ContainsKey(leaderBoard.missions[index].missionId))
                {
                    MissionProgress currentUserMissionProgress = Singleton<UserProfileManager>.instance.userProfile.missions[leaderBoard.missions[index].missionId];
                    BasicUserData currentUser = Singleton<UserProfileManager>.instance.userProfile.basicUserData;
                    // The mission id passed on is the progress entry's own id; the leaderboard's
                    // mission id is only used as the key into the profile.
                    AddUserToLeaderBoard(worldId, currentUserMissionProgress.id, currentUser._id.ToString(), currentUser.name, currentUserMissionProgress.score);
                }
            }
            if (worldLeaderboardUpdated != null)
            {
                worldLeaderboardUpdated(worldId);
            }
        }

        /// <summary>
        /// True only when a world with this id has a non-empty missions array that contains the
        /// mission id. Worlds with the id whose missions are null or empty are passed over by the
        /// search.
        /// </summary>
        public static bool ExistsLeaderboardData(string worldId, string missionId)
        {
            if (worlds == null || worlds.Count == 0)
            {
                return false;
            }
            int index = worlds.FindIndex(w => w.worldId == worldId && w.missions != null && w.missions.Length > 0);
            if (index == -1)
            {
                return false;
            }
            if (GetMissionIndex(worlds[index].missions, missionId) == -1)
            {
                return false;
            }
            return true;
        }

        public static MissionLeaderboard GetMissionLeaderBoard(string worldId, string missionId)
        {
            WorldLeaderboard leaderBoard = GetWorldLeaderBoard(worldId);
            // Null when the world isn't cached or has no mission with the id; the first matching
            // mission wins.
            return leaderBoard == null ? null : leaderBoard.missions.Where(w => w.missionId == missionId).FirstOrDefault();
        }

        /// <summary>
        /// Merges one player's score into a mission's list, then stores the mission through
        /// SetMissionLeaderBoard, which raises the event.
        /// </summary>
        public static void AddUserToLeaderBoard(string worldId, string missionId, string userId, string userName, int score, string userPictureURL = null)
        {
            MissionLeaderboard missionLeaderboard = GetMissionLeaderBoard(worldId, missionId);
            // With no mission to merge into, a mission holding this single score is created,
            // inside a new world if needed. The method then returns without raising the event.
            if (missionLeaderboard == null)
            {                
                Log.Warning("There is no base leaderboard data to add new user {0} to leaderboard: world: {1}, missionId: {2}", userName, worldId, missionId);
                if (worlds.FindIndex(w => w.worldId == worldId) == -1)
                {
                    WorldLeaderboard newWorld = new WorldLeaderboard(worldId, new MissionLeaderboard[1]);
                    newWorld.missions[0] = new MissionLeaderboard(missionId, new UserScore[1]);
                    newWorld.missions[0].scores[0] = new UserScore(userId, score, userName);
                    worlds.Add(newWorld);
                    Log.Debug("New World [{0}] and mission [{1}] added", worldId, missionId);
                }
                else
                {
                    int worldIndex = worlds.FindIndex(w => w.worldId == worldId);
                    MissionLeaderboard mission = new MissionLeaderboard(missionId, new UserScore[1]);
                    mission.scores[0] = new UserScore(userId, score, userName);
                    List<MissionLeaderboard> missions = worlds[worldIndex].missions.ToList();
                    missions.Add(mission);
                    worlds[worldIndex].missions = missions.ToArray();
                    Log.Debug("New Mission added to world {0}", worldId);
                }
                return;
            }
            int scoreIndex = -1;
            if (missionLeaderboard.scores != null)
            {
                // The loop has no break, so if the user id appears more than once, the last
                // occurrence is the one updated.
                for (int index = 0, count = missionLeaderboard.scores.Length; index < count; index++)
                {
                    if (missionLeaderboard.scores[index].userId.Equals(userId))
                    {
                        scoreIndex = index;
                    }
                }
            }

            if (scoreIndex >= 0)
            {
                // Keeps the best score: a stored 120 with a new 90 stays 120, and a new 150
                // replaces it. The stored name is left unchanged.
                missionLeaderboard.scores[scoreIndex].score = Mathf.Max(missionLeaderboard.scores[scoreIndex].score, score);
                Log.Debug("Setting user [{0}] with data: World: {1}, Mission: {2}, Score: {3}", userId, worldId, missionId, missionLeaderboard.scores[scoreIndex].score);
            }
            else
            {
                // A null scores array is treated as empty, so the first score creates a
                // one-element array.
                List<UserScore> scores = missionLeaderboard.scores == null ? new List<UserScore>() : missionLeaderboard.scores.ToList();
                scores.Add(new UserScore(userId, score, userName));
                missionLeaderboard.scores = scores.ToArray();
                Log.Debug("Adding user [{0}] with data: World: {1}, Mission: {2}, Score: {3}", userId, worldId, missionId, score);
            }
            // This mission object is already the one held in the cache. The call writes the same
            // reference back by id and raises the event.
            SetMissionLeaderBoard(worldId, missionLeaderboard);
        }

        /// <summary>
        /// Builds a view of a world in the data model's mission order. Returns null after a warning
        /// when the world isn't cached or the data model has no mission ids for it.
        /// </summary>
        public static MissionLeaderboard[] GetMissionProgressByWorld(string worldId)
        {
            WorldLeaderboard leaderBoard = GetWorldLeaderBoard(worldId);
            if (leaderBoard == null)
            {
                Log.Warning("No data found for WorldId {0}", worldId);
                return null;
            }
            if (!ClientDataModel.current.worldsDM.ContainsKey(worldId))
            {
                Log.Warning("There is no base data to make mission progress by world ... World {0} not found in datamodel!", worldId);
                return null;
            }
            string[] missionsDmData = ClientDataModel.current.worldsDM[worldId].missionIds;
            if (missionsDmData == null || missionsDmData.Length == 0)
            {
                Log.Warning("There is no base data to make mission progress by world. Missions array found in datamodel for world {0} is empty", worldId);
                return null;
            }
            // prefixMissions holds, for each data-model id, either the cached mission or an empty
            // placeholder, so indexes line up with the data model even for missions without
            // scores. missions holds the same number of blank entries to be filled.
            List<MissionLeaderboard> prefixMissions = new List<MissionLeaderboard>();
            List<MissionLeaderboard> missions = new List<MissionLeaderboard>();
            for (int count = 0; count < missionsDmData.Length; count++)
            {
                MissionLeaderboard leaderBoardMission = leaderBoard.missions.Where(w => w.missionId == missionsDmData[count]).FirstOrDefault();
                if (leaderBoardMission == null)
                {
                    prefixMissions.Add(new MissionLeaderboard { missionId = missionsDmData[count] });
                }
                else
                {
                    prefixMissions.Add(leaderBoardMission);
                }
                missions.Add(new MissionLeaderboard());
            }
            // Walks backwards from the second-to-last entry. That entry is labelled extra and
            // takes the scores of the same data-model mission. Each earlier entry i takes the next
            // mission's id and the scores of mission i, minus players already placed in a later
            // entry. The last entry stays blank, and with a single mission id nothing is filled.
            // Example with ids m1, m2, m3, where Ann and Bo scored in m1 and Bo in m2: entry 1 is
            // extra with Bo, entry 0 is m2 with Ann, and entry 2 is blank.
            for (int index = missions.Count - 2; index >= 0; index--)
            {
                if (index == missions.Count - 2)
                {
                    missions[index].missionId = "extra";
                    missions[index].scores = prefixMissions[index].scores;
                }
                else
                {
                    missions[index].missionId = prefixMissions[index + 1].missionId;
                    UserScore[] scores = prefixMissions[index].scores;
                    if (scores == null || scores.Length == 0)
                    {
                        // A mission without scores leaves its entry with the id set and the scores
                        // as the blank entry had them.
                        continue;
                    }
                    List<UserScore> list = new List<UserScore>(scores.Length);
                    for (int scoresIndex = 0; scoresIndex < scores.Length; scoresIndex++)
                    {
                        // Checked against every entry already in missions by the score's name
                        // field, so a player listed in a later entry is left out here.
                        if (!IsUserInAGivenMission(scores[scoresIndex].name, missions))
                        {
                            list.Add(scores[scoresIndex]);
                        }
                    }
                    missions[index].scores = list.ToArray();
                }
            }

            // Scores cached under id "0" are shown under this world's data-model mission whose
            // missionIndex is 1. That entry is inserted at the front, shifting every other entry
            // by one.
            IEnumerable<MissionLeaderboard> missions0 = leaderBoard.missions.Where(w => w.missionId == "0");
            if (missions0.Count() > 0)
            {
                UserScore[] missions0UserScore = missions0.First().scores;
                IEnumerable<string> missionId1LeaderBoard = ClientDataModel.current.missionsDM.Where(w => w.Value.worldDM != null
                    && w.Value.worldDM.id == worldId
                    && w.Value.missionIndex == 1
                    && ClientDataModel.current.worldsDM[worldId].missionIds.Contains(w.Value.id)).Select(s => s.Value.id);
                string missionId1 = missionId1LeaderBoard.First();
                // ToArray copies the array, so the returned entry doesn't share the cached
                // mission's array.
                missions.Insert(0, new MissionLeaderboard(missionId1, missions0UserScore.ToArray()));
            }

            return missions.ToArray();
        }

        /// <summary>
        /// Returns true at the first score in any entry whose name equals the given value, skipping
        /// entries with null scores. The parameter is compared with names, not user ids.
        /// </summary>
        private static bool IsUserInAGivenMission(string userId, List<MissionLeaderboard> missions)
        {
            bool result = false;
            for (int missionIndex = 0, missionsCount = missions.Count; missionIndex < missionsCount; missionIndex++)
            {
                if (missions[missionIndex].scores == null)
                {
                    continue;
                }
                for (int scoresIndex = 0, scoresCount = missions[missionIndex].scores.Length; scoresIndex < scoresCount; scoresIndex++)
                {
                    if (userId == missions[missionIndex].scores[scoresIndex].name)
                    {
                        result = true;
                        break;
                    }
                }
                if (result)
                {
                    break;
                }
            }
            return result;
        }
    }
}
