/*
 * A panel that describes what a spot button would build, upgrade or clear, anchored beside the
 * current spot's display. Every frame it reads its viewport x position and moves to the other
 * side's anchor when it is within 10% of a screen edge. Three Configure overloads fill the labels.
 * A profile tower uses the player's stored stats, an arena tower uses stats computed from a given
 * level, and debris shows only a localized name and description.
 */
using UnityEngine;

public class BuildableSpotDescription : MonoBehaviour {
    /// <summary>
    /// This is a fraction of the viewport width, which runs from 0 at the left edge to 1 at the
    /// right.
    /// </summary>
    private const float MARGIN = 0.1f;

    public UILabel titleLabel;
    public UILabel descriptionLabel;
    public UILabel towerDamageLabel;
    public UILabel unitDamageLabel;
    public GameObject statsContainer; 
    public UILabel speedLabel;
    public GameObject unitsStatsContainer;
    public GameObject towerStatsContainer;
    public UILabel unitHPLabel;
    
    private bool _isLeft;
    /// <summary>
    /// The setter moves the panel under the left or right anchor of the current spot's display and
    /// snaps it to that anchor's origin.
    /// </summary>
    public bool isLeft {
        set {
            _isLeft = value;
            if(_isLeft) {
                transform.parent = 
                    DisposableSingleton<BuildableSpotDisplayFactory>.instance.actualSpot.display.descriptionPositionLeft;
                transform.localPosition = Vector3.zero;
            } else {
                transform.parent = 
                    DisposableSingleton<BuildableSpotDisplayFactory>.instance.actualSpot.display.descriptionPositionRight;
                transform.localPosition = Vector3.zero;
            }
        }
    }

    void Start() {
        Update();
    }
    
    void Update() {
        Vector2 position = DisposableSingleton<UIManager>.instance.mainCamera.WorldToViewportPoint(transform.position);
        // For example, an x of 0.05 is at most 0.1, so the panel moves to the right anchor, and an
        // x of 0.95 moves it to the left. Between 0.1 and 0.9 the panel keeps its side.
        if (position.x <= MARGIN) {
            isLeft = false;
        } 
        if (position.x >= 1.0f - MARGIN) {
            isLeft = true;
        }
    }

    public void Configure(TowerDM towerDM) {
        titleLabel.text = towerDM.name;
        descriptionLabel.text = towerDM.description;
        speedLabel.text = towerDM.speedText;
        statsContainer.SetActive(true);

        // Stats come from the profile entry for the tower's class and are then indexed by the
        // tower's id.
        var towerInfo = Singleton<UserProfileManager>.instance.userProfile.GetTowerInfoByClass(towerDM.towerClass, ForceSide.NONE);
        if (towerDM.towerClass == TowerClass.SPAWNER) {
            unitsStatsContainer.SetActive(true);
            towerStatsContainer.SetActive(false);
            // Spawner towers show unit HP and damage; the rest show tower damage.
            unitHPLabel.text = towerInfo.spawnHp[towerDM.id].ToString();
            unitDamageLabel.text = towerInfo.attacks[towerDM.id].ToString();
        } else {
            unitsStatsContainer.SetActive(false);
            towerStatsContainer.SetActive(true);
            var attack = towerInfo.attacks[towerDM.id];
            if (towerDM.towerType == TowerType.MULTITARGETRANGE) {
                // Multi-target towers show damage per hit times the number of targets, for example
                // 30 * 3 = 90.
                attack *= towerDM.targetsAmount;
            }
            towerDamageLabel.text = attack.ToString();
        }

        // Only this overload activates the panel. The arena and debris overloads leave its active
        // state as it was.
        gameObject.SetActive(true);
    }

    public void Configure(TowerDM towerDM, ArenaTowerSetupDetail towerSetupDetails, int towerLevel) {
        titleLabel.text = towerDM.name;
        descriptionLabel.text = towerDM.description;
        speedLabel.text = towerDM.speedText;
        statsContainer.SetActive(true);


        if (towerDM.towerClass == TowerClass.SPAWNER) {
            unitsStatsContainer.SetActive(true);
            towerStatsContainer.SetActive(false);
            // These values are computed from the given level, not read from the player's profile.
            unitHPLabel.text = UserProfile.CalculateCachedSpawnsHP(towerLevel, towerDM).ToString("N0");
            unitDamageLabel.text = UserProfile.CalculateCachedAttack(towerLevel, towerDM).ToString("N0");
        } else {
            unitsStatsContainer.SetActive(false);
            towerStatsContainer.SetActive(true);
            var attack = UserProfile.CalculateCachedAttack(towerLevel, towerDM);
            if (towerDM.towerType == TowerType.MULTITARGETRANGE) {
                attack *= towerDM.targetsAmount;
            }
            towerDamageLabel.text = attack.ToString("N0");
        }
    }

    public void Configure(DebrisEntity debris) {
        // Debris names and descriptions are localization keys resolved through AppLocalization.
        titleLabel.text = Singleton<AppLocalization>.instance.Get(debris.debrisEntityDM.name);
        descriptionLabel.text = Singleton<AppLocalization>.instance.Get(debris.debrisEntityDM.description);
        // Debris has no combat stats, so the whole stats block is hidden.
        statsContainer.SetActive(false);
    }
}
