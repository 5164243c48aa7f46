/*
 * A UI list item for one planet. Configure chooses among the locked, unlocked and coming-soon
 * panels, fills star progress and friend avatars, and plays a reveal sequence for a recently
 * unlocked world. Once a planet is set, Update pins the item each frame over that planet's
 * collider by mapping the planet camera's viewport point through the UI camera. The reveal shows
 * the locked state, tweens the planet camera to the planet, then switches to unlocked, enables the
 * unlock animation and clears the profile's new-planet marker.
 */
using UnityEngine;
using System.Collections;

public class PlanetSelectionListItemController : MonoBehaviour {

	public GameObject lockedContainer;
	public GameObject unlockedContainer;
	public GameObject comingSoonContainer;
	public GameObject unlockAtContainer;
	public GameObject unlockAnimationContainer;
	public GameObject objectivesContainer;
	
	public UILabel nameLabel;
	public UILabel progressLabel;
	public UILabel planetIndexLabel;
	public UILabel comingSoonLabel;
	
	public UILabel lockedByStarsLabel;

	public GameObject friendsContainer;
	public UITexture[] playingFriends;

	PlanetPrefabBehaviour planet;

	/// <summary>
	/// The unlock animation stays hidden until the reveal enables it.
	/// </summary>
	void Awake () {
		unlockAnimationContainer.SetActive(false); 
	}

	public void Configure (WorldDM world, PlanetPrefabBehaviour _planet, bool recentlyUnlocked = false) {
		planet = _planet;
		nameLabel.text = world.name;
		bool isLocked = !MissionUtils.IsWorldUnlocked(world);

		unlockedContainer.SetActive(!isLocked);
		// Locked starts off; for a locked world, the branch below chooses between the locked and
		// coming-soon panels.
		lockedContainer.SetActive(false);
		if (!isLocked) {
			int firstTotal = MissionUtils.TotalStarsAcquiredInWorld(world);
			int total = MissionUtils.TotalStarsInWorld(world);
			// NGUI color markup colors the acquired count; 12 of 30 stars renders as a colored 12
			// followed by " / 30".
			progressLabel.text = string.Format("[ffd800]{0}[-] / {1}", firstTotal, total);
			planetIndexLabel.text = world.planetIndex;
			// Objectives show only while stars remain and the planetary achievement is enabled.
			objectivesContainer.SetActive(firstTotal < total && ClientDataModel.current.IsAchievementEnabled(AchievementType.PLANETARY_ACHIEVEMENT));
		} else {
			bool hasComingSoon = MissionUtils.IsWorldLockedByComingSoon(world);
			comingSoonContainer.SetActive(hasComingSoon);
			lockedContainer.SetActive(!hasComingSoon);
			objectivesContainer.SetActive(false);
			if (!hasComingSoon) {
				// The label compares stars earned in the prerequisite world with the requirement,
				// for example "8 / 15"; the unlock-at container shows only when the requirement is
				// above zero.
				unlockAtContainer.SetActive(world.starsRequired > 0);
				lockedByStarsLabel.text = MissionUtils.TotalStarsAcquiredInWorld(world.prerequisite_WorldId) + " / " + world.starsRequired;
			}
		}

		// The coming-soon label depends only on playable, not on the lock state.
		if (world.playable) {
			comingSoonLabel.gameObject.SetActive(false);
		} else {
			comingSoonLabel.gameObject.SetActive(true);
			comingSoonLabel.text = Singleton<AppLocalization>.instance.Get("PlanetSelection_ComingSoon");
		}
		
		// The reveal overrides the panel states set above.
		if (recentlyUnlocked) {
			StartCoroutine(ShowRecentlyUnlockedAnimation());
		}

		ConfigureFriends(world.id);
	}

	/// <summary>
	/// Slots are not hidden first; each slot is shown by UpdateAvatar once its download finishes.
	/// </summary>
	void ConfigureFriends(string worldId) {

		FriendPicture[] playingFriends = Singleton<UserProfileManager>.instance.userProfile.GetPlayingFriendsByWorldId (worldId);
		
		if (playingFriends == null || playingFriends.Length == 0) {
			friendsContainer.SetActive(false);
			return;
		}

		// Caps at the number of slots: 4 friends and 2 slots start 2 downloads.
		int playingTotal = Mathf.Min (playingFriends.Length, this.playingFriends.Length);

		for(int i = 0; i < playingTotal; i ++ ) {
			StartCoroutine(UpdateAvatar(i, playingFriends[i]));
		}

		friendsContainer.SetActive(true);
	}

	IEnumerator UpdateAvatar(int index, FriendPicture pictureData) {

		yield return StartCoroutine(LeaderBoards.UserAvatarsManager.DownloadUserAvatar(pictureData.userId, null, pictureData.picture));

		// Get texture from manager
		Texture userAvatar = LeaderBoards.UserAvatarsManager.GetUserPicture(pictureData.userId, null);
		
		if (userAvatar != null) {
			playingFriends[index].mainTexture = userAvatar;
		}
		// The slot is shown even when no picture was found.
		playingFriends[index].gameObject.transform.parent.gameObject.SetActive(true);
	}
	
	IEnumerator ShowRecentlyUnlockedAnimation() {
		// Lock planet
		lockedContainer.SetActive(true); 
		unlockedContainer.SetActive(false); 
		// A short pause with the locked panel visible before the camera moves.
		yield return StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(0.2f)); 

		// Go to planet position
		Vector3 worldPosition = planet.transform.position;
		Vector3 newCameraPos = DisposableSingleton<StageSelectionDirector>.instance.planetCamera.transform.position;
		// Target is half the collider width left of the planet's x; the camera keeps its y and z.
		newCameraPos.x = worldPosition.x - planet.mainCollider.bounds.size.x / 2;
		// The final false makes the target an absolute position, not relative to the camera's current position.
		var tweener = Holoville.HOTween.HOTween.To(DisposableSingleton<StageSelectionDirector>.instance.planetCamera.transform, 2f, 
		                                            new Holoville.HOTween.TweenParms().Prop ("position",  newCameraPos, false)
		                                            .Ease(Holoville.HOTween.EaseType.EaseInOutQuint));
		// Wait until arrives to the destination
		while (!tweener.isComplete) {
			yield return null;
		}

		lockedContainer.SetActive(false); 
		comingSoonContainer.SetActive(false); 
		unlockedContainer.SetActive(true); 

		// Run animation
		unlockAnimationContainer.SetActive(true); 
		// Clearing the marker stops later Init runs from flagging this world again.
		Singleton<UserProfileManager>.instance.RemoveNewPlanetUnlocked();
	}

	/// <summary>
	/// Runs only after Configure has set a planet.
	/// </summary>
	void Update () {
		if (planet == null) {
			return;
		}
		
		Vector3 viewport = DisposableSingleton<StageSelectionDirector>.instance.planetCamera.WorldToViewportPoint(planet.mainCollider.transform.position);
		Vector3 screenPoint = DisposableSingleton<StageSelectionInputManager>.instance.uiCamera.ViewportToWorldPoint(viewport);
		// Zeroing z keeps the item on the UI plane.
		screenPoint.z = 0.0f;
		transform.position = screenPoint;
	}
}
