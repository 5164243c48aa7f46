using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A trigger sphere that casts its skill on the first hero to enter or stay in it while active,
/// then switches off until SetPowerUp arms it again.
/// </summary>
public class BoosterSpawnPoint : MonoBehaviour
{
    private const string powerUpAnimatorBool = "Active";
    /// <summary>
    /// Shared by every spot; changed only through the isActive setter, so it counts spots that are
    /// currently armed.
    /// </summary>
    public static int activeBoostersQuantity;
    
    public float radius;
    
    //different HeroEntity will try to acquire the power up, only one should end up getting it
    private bool _isActive;
    
    public SphereCollider _collider {get; private set;}
    public SimpleColliderListener colliderListener {get; private set;}
    public Skill skillInstance {get; private set;}
    public bool isActive
    {
        get {return _isActive;}
        // Returns early on an unchanged value so the shared counter moves once per real transition
        // and never counts a spot twice.
        private set
        {
            if(_isActive == value)
            {
                return;    
            }
            _isActive = value;
            
            if(_isActive)
            {
                activeBoostersQuantity++;
            }
            else
            {
                activeBoostersQuantity--;
            }
        }
    }
    public PrefabProxy powerUpPrefabProxy;
    public ArenaPowerUpType powerUpType
    {
        get
        {
            return arenaPowerUpDM.arenaPowerUpType;
        }
    }
    /// <summary>
    /// Sums every amount of every effect in the skill's data model; throws if called before
    /// SetPowerUp has created a skill.
    /// </summary>
    public float amountValueFromSkill
    {
        get
        {
            var result = 0f;
            foreach(var effect in skillInstance.datamodel.effectList)
            {
                foreach(var amount in effect.amountList)
                {
                    result += amount.value;
                }
            }

            return result;
        }
    }
    
    public void DrawGizmos()
    {
        if(GizmoTexture != null)
        {
            height = GizmoTexture.height;
            width = GizmoTexture.width;

            Vector3 position = transform.position;
            // A negative height flips the texture upright in the rect, and adding half the height
            // centres the icon on the spot.
            Gizmos.DrawGUITexture(new Rect(position.x - width / 2f, transform.position.y + height / 2f, width, -height), GizmoTexture);
            
            Gizmos.DrawWireSphere(transform.position, radius);
        }
    }
    
    public Texture GizmoTexture;
    float width;
    float height;

    private Animator powerUpAnimator;
    private ArenaPowerUpDM arenaPowerUpDM;

    public void OnDrawGizmos()
    {
        DrawGizmos();
    }
    void OnDrawGizmosSelected()
    {
        DrawGizmos();
    }
    
    /// <summary>
    /// Must run before SetPowerUp, because LoadAsset needs powerUpPrefabProxy and the trigger needs
    /// the collider and listener.
    /// </summary>
    public void Configure()
    {
        _collider = gameObject.AddComponent<SphereCollider>();
        _collider.isTrigger = true;
        _collider.radius = radius;
        // The trigger lives on the PlayerDetector layer, so only contacts that layer allows will
        // reach the handlers.
        gameObject.layer = LayerMask.NameToLayer("PlayerDetector");

        colliderListener = gameObject.AddComponent<SimpleColliderListener>();
        colliderListener.onTriggerEnter += HandleonTriggerEnter;
        colliderListener.onTriggerStay += HandleonTriggerStay;

        if (powerUpPrefabProxy == null)
        {
            var powerUpGO = new GameObject("PrefabProxy");
            gameObject.transform.MakeChild(powerUpGO.transform);
            powerUpPrefabProxy = powerUpGO.AddComponent<PrefabProxy>();    
        }

        // Ending the arena timer disarms the spot even if no hero has taken it.
        DisposableSingleton<EventArenaTimerController>.instance.onArenaTimerCompleted += HandleonArenaTimerCompleted;
    }

    void HandleonArenaTimerCompleted (EventArenaTimerController.TimerType obj)
    {
        DisablePowerUp();
    }

    //NOTE: hero that stay in the area will cast the power up too :)
    void HandleonTriggerStay(Entity entity)
    {
        HandleonTriggerEnter(entity);
    }
    
    void HandleonTriggerEnter(Entity entity)
    {
        // Checked first so that, once one hero has taken the power-up, every later enter or stay
        // call returns here.
        if(!isActive)
        {
            return;    
        }

        var heroEntity = entity as HeroEntity;
        if(heroEntity == null)
        {
            return;    
        }

        if(DisposableSingleton<EventArenaTimerController>.instance.arenaTimeLeft <= 0)
        {
            return;    
        }

        // For a heal skill the target can be a different, weaker hero than the one who touched the
        // spot.
        heroEntity = GetValidEntityBasedOnSkillEffectType(heroEntity);

        CastSkillOnEntity(heroEntity);
        
        DisablePowerUp();

        // Death mark, acquisition event and report all go to the hero chosen above, not
        // necessarily the one who entered.
        DisposableSingleton<EventArenaDeathMarkController>.instance.RemoveDeathMark(heroEntity);

        DisposableSingleton<MiniGameManager>.instance.FireOnBoosterSpawnAcquired(this);

        DisposableSingleton<MiniGameManager>.instance.reportGatherer.AddItemCapturePerWaveNumber(arenaPowerUpDM.id);
    }

    /// <summary>
    /// Any HEAL effect in the skill makes it target the weakest nearby hero; otherwise the toucher
    /// keeps it.
    /// </summary>
    private HeroEntity GetValidEntityBasedOnSkillEffectType(HeroEntity currentHeroEntity)
    {
        //if not a heal effect, abort
        if(skillInstance.effectList.FindIndex(p=>p.effectDatamodel.effectType == EffectType.HEAL) == -1)
        {
            return currentHeroEntity;    
        }
        
        return GetValidEntityForHealSkillEffect(currentHeroEntity);
    }

    private HeroEntity GetValidEntityForHealSkillEffect(HeroEntity currentHeroEntity)
    {
        //get all entities nearby and find one dead or with lowest health
        
        var entitiesNearby = AreaUtils.GetEntitiesInCircle(transform.position, radius);
        // With one entity or none in range, the toucher is kept as the target.
        if(entitiesNearby.Count > 1)
        {
            //sorry for next hack
            entitiesNearby = entitiesNearby.FindAll(p=>p is HeroEntity);    
            if(entitiesNearby == null || entitiesNearby.Count == 0)
            {
                return currentHeroEntity;    
            }
            
            // Dead heroes sort first; among living ones lower currentHp sorts first, so the first
            // entry is the best heal target. For example 40 hp against 55 hp gives -15, placing
            // the 40 hp hero first.
            entitiesNearby.Sort(delegate(Entity a, Entity b)
            {
                var heroEntityA = a as HeroEntity;
                var heroEntityB = b as HeroEntity;

                if(heroEntityA.deadFlag && !heroEntityB.deadFlag)
                {
                    return -1;    
                }
                else if(!heroEntityA.deadFlag && heroEntityB.deadFlag)
                {
                    return 1;    
                }
                else if(heroEntityA.deadFlag && heroEntityB.deadFlag)
                {
                    return 0;
                }

                // Rounding up makes hp gaps under one point compare as equal or the wrong way,
                // e.g. 10.4 against 10.9 gives ceil(-0.5) = 0.
                return (heroEntityA.currentHp - heroEntityB.currentHp).CeilToInt();
            });
            
            return entitiesNearby[0] as HeroEntity;
        }
        else
        {
            return currentHeroEntity;    
        }       
    }
    
    /// <summary>
    /// The target is set in the skill params before the manual trigger fires, and the spot disarms
    /// right after.
    /// </summary>
    private void CastSkillOnEntity(CharacterEntity entity)
    {
        skillInstance.skillParams = new SkillParams(entity);
        skillInstance.manualTrigger.Execute();

        isActive = false;
    }

    /// <summary>
    /// Destroys any previous skill first, so a spot holds at most one skill object at a time.
    /// </summary>
    public void SetPowerUp(ArenaPowerUpDM arenaPowerUp)
    {
        if(skillInstance != null)
        {
            skillInstance.StopAllCoroutines();
            GameObject.Destroy(skillInstance.gameObject);    
        }
        
        arenaPowerUpDM = arenaPowerUp;
        
        var skillDM = ClientDataModel.current.skillsDM.TryGetValue(arenaPowerUp.skillId);
        // With no skill data found, the spot stays disarmed and its visual is not loaded.
        if(skillDM == null)
        {
            return;    
        }
        
        var skillGO = new GameObject(string.Format("Skill_{0}", skillDM.id));
        gameObject.transform.MakeChild(skillGO.transform);

        skillInstance = DisposableSingleton<SkillFactory>.instance.AttachSkill(skillGO, skillDM);

        skillInstance.casterTeam = Entity.TEAM.PLAYER;
        
        StartCoroutine(LoadAsset(arenaPowerUp));
        
        // Armed only after the skill exists, so a trigger callback never sees an active spot
        // without a skill.
        isActive = true;
    }
    
    private IEnumerator LoadAsset(ArenaPowerUpDM arenaPowerUpDef)
    {
        // The animator is looked up only after the asset has finished loading, since it comes from
        // the loaded prefab.
        yield return StartCoroutine(powerUpPrefabProxy.ChangeAssetCoroutine(arenaPowerUpDef.assetName, arenaPowerUpDef.bundleId, gameObject.layer, true));
        
        powerUpAnimator = powerUpPrefabProxy.Prefab.GetComponentInChildren<Animator>();                
        if(powerUpAnimator != null)
        {
            powerUpAnimator.SetBool(powerUpAnimatorBool, true);    
        }
    }    
    
    /// <summary>
    /// Clears the animator's Active bool; if the asset is still loading, the animator is not yet
    /// set and is left alone.
    /// </summary>
    private void DisablePowerUp()
    {
        isActive = false;
        if(powerUpAnimator != null)
        {
            powerUpAnimator.SetBool(powerUpAnimatorBool, false);    
        }        
    }
}
