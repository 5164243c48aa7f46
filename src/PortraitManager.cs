/*
 * Shows event badges on a hero portrait. After waiting for the game to come online, it turns on
 * and loads a challenge badge when the current event is a hero challenge offering this hero. It
 * does the same with an arena badge when the event is arena and the hero is among the arena elite
 * heroes. Nothing loads for an empty heroId or in the arena post-battle help scene.
 */
using UnityEngine;
using System.Collections;

public class PortraitManager : MonoBehaviour {

	public string heroId;
	public GeneralAssetLoader challengeBadgeLoader;
	public GeneralAssetLoader arenaBadgeLoader;
	public UITexture portrait;

	public bool badgeOnMinigame = true;

	IEnumerator Start ()
	{
		if (string.IsNullOrEmpty(heroId)) {
			Log.Error ("Unable to load portrait from empty heroId string ...\nCanceling load ...");
			yield break;
		}

        if (portrait == null)
        {
            Log.Error("PortraitManager: missing portrait texture on " + gameObject.name);
        }

		yield return StartCoroutine (Singleton<InitializationManager>.instance.WaitForOnline ());

		LoadAssets();
	}

	void LoadAssets()
	{
        SceneModel sceneModel = SceneTransitionManager.CurrentSceneDM;
        if (sceneModel != null && sceneModel._scene == SceneRegistry.ArenaPostBattleHelpScene)
        {
            return;
        }
        CheckChallengeBadge();
        CheckArenaBadge();
	}

	void CheckChallengeBadge()
	{
		if (challengeBadgeLoader != null && CheckMinigame()) {
            if (Singleton<SWTDEventManager>.instance.currentEvent != null && Singleton<SWTDEventManager>.instance.currentEvent.sWTDEventType == SWTDEventType.HERO_CHALLENGE) {
                bool isChallengeHero = Singleton<SWTDEventManager>.instance.heroOfferId == heroId;
				// The badge is shown or hidden only while that event type is running; otherwise
				// its active state is left unchanged.
				challengeBadgeLoader.gameObject.SetActive( isChallengeHero );
				if (isChallengeHero) {
					StartCoroutine(challengeBadgeLoader.LoadAsset());
				}
			}
		}
	}

	void CheckArenaBadge()
    {
		if (arenaBadgeLoader != null && CheckMinigame()) {
            if (Singleton<SWTDEventManager>.instance.currentEvent != null && Singleton<SWTDEventManager>.instance.currentEvent.sWTDEventType == SWTDEventType.ARENA) {
                bool isArenaHero = ClientDataModel.current.arenaEliteHeroesDM.ContainsKey(heroId);
                arenaBadgeLoader.gameObject.SetActive(isArenaHero);
                if (isArenaHero)
                {
                    StartCoroutine(arenaBadgeLoader.LoadAsset());
                }
			} 
		}
	}

	/// <summary>
	/// Inside a minigame, badges are allowed only when badgeOnMinigame is set; with no
	/// MiniGameManager instance they are always allowed.
	/// </summary>
	bool CheckMinigame()
	{
		return badgeOnMinigame || DisposableSingleton<MiniGameManager>.instance == null;
	}
}
