/*
 * A player-team hero whose base movement speed is set from outside, and which ignores taps and all
 * incoming damage. Its Update loop gives a pending target position priority. Otherwise it finds,
 * chases and attacks targets, and walks back toward its target position when it has none.
 * ConfigureCoroutine keeps isBusy true until setup finishes, so Update stays idle until then.
 */
using System.Collections;
using UnityEngine;

public class DummyHeroEntity : HeroEntity {
    #region fields and properties

    private float _myMovementSpeed;

    public override float movementSpeed {
        get {
            // Speed is max(base + flat bonus, 0) times the factor, then clamped between 0.5 and
            // maxMovementSpeedValue. Example: base 2, bonus -3, factor 1 gives 0, which clamps up
            // to 0.5.
            return Mathf.Clamp(Mathf.Max(_myMovementSpeed + movementSpeedPlusQuantity, 0f) * movementSpeedFactor, 0.5f, maxMovementSpeedValue);
        }
    }

    #endregion fields and properties

    #region methods

    public void SetMovementSpeed(float _movementSpeed) {
        _myMovementSpeed = _movementSpeed;
    }

    public override IEnumerator ConfigureCoroutine(HeroInstance _heroInstance, Vector2 _initPos) {
        isBusy = true;
        heroInstance = _heroInstance;
        team = TEAM.PLAYER;
        yield return StartCoroutine(InitCoroutine());
        
        // The start position becomes the first target position, so the hero's first updates walk
        // it there.
        _targetPosition = _initPos;
        
        var tapCollider = new GameObject {
            name = "TapCollider",
            transform = {
                                                     parent = entityPrefabBehaviour.colliders,
                                                     localPosition = Vector3.zero,
                                                     },
            layer = LayerMask.NameToLayer("BattleSceneTap")
        };
        var col = tapCollider.AddComponent<SphereCollider>();
        // A sphere on the BattleSceneTap layer, placed under the prefab's colliders transform,
        // gives the hero a tap area of radius 40.
        col.radius = 40f;
        _tapCollider = col;
        
        var relicManager = new RelicStatsManager(heroInstance.relics, RelicType.HERO);
        ApplyRelic(relicManager);

        // HP is filled only after relics are applied, so it starts at whatever maxHp the relics
        // produce.
        currentHp = maxHp;
        isBusy = false;
    }

    public override void OnTap() {
    }

    public override void OnUnTap() {
    }

    protected override void Update() {
        if (isBusy) {
            return;
        }
        // While a target position is pending, the hero only walks. A null path ends that mode,
        // either on arrival or when no path exists.
        if (hasTargetPosition) {
            UpdateWalkingPath();
            if (currentPath == null) {
                hasTargetPosition = false;
            }
            return;
        }
        UpdateCurrentTarget();
        // A new target is searched for only when there is none, and a path is requested only for a
        // target found this way.
        if (targetCharacter == null) {
            SearchForTarget();
            if (targetCharacter != null) {
                GetPathForTarget();
            }
        }
        if (targetCharacter == null) {
            UpdateReturningToTargetPos();
            return;
        }
        // An in-range target is attacked when canAttack allows. Otherwise an existing path is
        // followed, and a melee hero with no path asks for one. A ranged hero out of range with no
        // path does nothing this frame.
        if (targetCharacter != null && IsInInteractRange(targetCharacter)) {
            if (canAttack) {
                Attack();
            }
        }
        else if (currentPath != null) {
            UpdateWalkingPath();
        }
        else if (attackType == AttackType.MELEE) {
            GetPathForTarget();
        }
    }

    #endregion methods

    #region attack target

    /// <summary>
    /// Empty override: this hero never takes damage.
    /// </summary>
    public override void ApplyDamageFromInteracterEntity(AttackParams attackParams) {
    }

    #endregion attack target
}
