/*
 * Runs a test scene for viewing a character's effects. Start waits until initialization reaches
 * OnlineReady, sets the camera zoom and loads the hero or enemy chosen in ParticleTesterParams.
 * LoadCharacters then spawns a second entity that wears a copy of that character's asset and
 * serves as its target. The loaders share testCharacter, which factory callbacks assign while the
 * coroutines poll for it. Buttons and keys then play animations, fire a chosen skill, kill the
 * character, change the minigame time scale and build layered particle templates under the
 * character's particle container; actualParentTransformer tracks the newest template for
 * OnAddLayer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public class ParticleTesterController : SceneController 
{
    public Camera minigameCamera;
    public GameObject entityPrefab;
    public GameObject addLayerButton;

    private CharacterEntity testCharacter;
    private TestEnemyEntity testEnemy;
    private GameObject actualParentTransformer;
    /// <summary>
    /// Holds 1 until Z is pressed, then alternates between 1 and 1.5.
    /// </summary>
    private float currentZoomLevel = 1f;

    private Transform particlesContainer
    {
        get
        {
            // Needs testCharacter to be loaded first.
            return testCharacter.entityPrefabBehaviour.particlesContainer;
        }
    }

    private IEnumerator Start()
    {
        // The popup is cleared after LoadCharacters returns, including when that coroutine stops
        // early on an error.
        int popupId = LoadingPopupManager.ShowLoadingPopup(0f, LoadingParams.Small);

        while(Singleton<InitializationManager>.instance.CurrentState != InitializationManager.State.OnlineReady)
        {
            yield return null;
        }

        // A fixed mission is set on the minigame manager before any entity is created.
        DisposableSingleton<MiniGameManager>.instance.missionDM = ClientDataModel.current.missionsDM["TUTORIA02"];

        // Shifts the add-layer button 120 units left; creating the first template tweens it back.
        addLayerButton.transform.localPosition += Vector3.left * 120;
        SetZoom(currentZoomLevel);
        yield return StartCoroutine(LoadCharacters());
        LoadingPopupManager.ClearLoadingPopup(popupId);
    }

    private void SetZoom(float zoomLevel)
    {
        const float MIN_RESO_X = 1024;
        const float MIN_RESO_Y = 768;

        // The value is a visible height: 768, reduced when the screen is wider than 4:3. At
        // 1920x1080 the aspect is 1.778, 768 × 1.778 ≈ 1365 exceeds 1024, so it becomes 1024 /
        // 1.778 = 576.
        float width = MIN_RESO_Y;
    	float aspectRatio = (float)Screen.width/(float)Screen.height;
        float actualSizeX = width * aspectRatio;

        if(actualSizeX > MIN_RESO_X)
        {
            width = MIN_RESO_X / aspectRatio;
        }

        // Orthographic size is half the visible height divided by zoom: 576 gives 288 at zoom 1
        // and 192 at zoom 1.5; a 1024x768 screen keeps 768 and gives 384.
        minigameCamera.orthographicSize = width * 0.5f / zoomLevel;
        currentZoomLevel = zoomLevel;
        // Every call also re-places the camera at a fixed point centred on (512, 384).
        minigameCamera.transform.position = new Vector3(512, 384, -1500);
    }

    private IEnumerator LoadCharacters()
    {
        if(string.IsNullOrEmpty(DisposableSingleton<ParticleTesterParams>.instance.characterId))
        {
            Debug.LogError("Missing character id");
            yield break;
        }

        string characterId = DisposableSingleton<ParticleTesterParams>.instance.characterId;

        ParticleTesterParams.EntityType entityType = DisposableSingleton<ParticleTesterParams>.instance.entityType;

        // Stays null for an id missing from the matching dictionary, which ends loading with an
        // error.
        object interacterDM = null;
        switch(entityType)
        {
            case ParticleTesterParams.EntityType.Hero:
                interacterDM = ClientDataModel.current.heroesDM.TryGetValue(characterId);
                break;
            case ParticleTesterParams.EntityType.Enemy:
                interacterDM = ClientDataModel.current.enemiesDM.TryGetValue(characterId);
                break;
        }

        if(interacterDM == null)
        {
            Log.Error("{0} with id {1} not found in datamodel", entityType, characterId);
            yield break;
        }

        Vector2 spawnPos2D = new Vector2(400, 367f);
        yield return StartCoroutine(LoadEntity(interacterDM, entityType, spawnPos2D));

        // The opponent is built from the generic prefab at the origin and given the first enemy in
        // enumeration order, whatever id was chosen.
        GameObject enemyGameObject = (GameObject)Instantiate(entityPrefab, Vector3.zero, Quaternion.identity);
        enemyGameObject.name = "TestEnemy";
        testEnemy = enemyGameObject.AddComponent(typeof(TestEnemyEntity)) as TestEnemyEntity;

        Dictionary<string, EnemyDM>.Enumerator enemiesEnumerator = ClientDataModel.current.enemiesDM.GetEnumerator();
        enemiesEnumerator.MoveNext();
        testEnemy.enemyDM = enemiesEnumerator.Current.Value;

        // A copy of the loaded character's asset becomes the opponent's visual, reset to unit
        // scale at the proxy's origin.
        GameObject characterAssetGO = Instantiate(testCharacter.assetController.gameObject) as GameObject;
        BaseAssetController assetController = characterAssetGO.GetComponent<BaseAssetController>();

        testEnemy.assetController = assetController;
        assetController.transform.parent = testEnemy.entityPrefabBehaviour.prefabProxy.transform;
        assetController.transform.localScale = Vector3.one;
        assetController.transform.localPosition = Vector3.zero;

        testEnemy.ConfigureForTest();
        // Places the opponent to the right at 80% of the character's detection range; a range of
        // 200 puts it 160 units away, inside that range.
        testEnemy.position2D = testCharacter.position2D + Vector2.right * testCharacter.detectionRange * 0.8f;
        testEnemy.team = Entity.TEAM.ENEMY;

        // Targeting the opponent gives attacks and skills something to hit.
        testCharacter.targetCharacter = testEnemy;
    }

    private IEnumerator LoadEntity(object entityDM,  ParticleTesterParams.EntityType entityType, Vector2 spawnPos2D)
    {
        switch(entityType)
        {
            case ParticleTesterParams.EntityType.Hero:
                HeroDM heroDM = entityDM as HeroDM;
                yield return StartCoroutine(LoadHeroEntity(heroDM, spawnPos2D));
                break;
            case ParticleTesterParams.EntityType.Enemy:
                EnemyDM enemyDM = entityDM as EnemyDM;
                yield return StartCoroutine(LoadEnemyEntity(enemyDM, spawnPos2D));
                break;
        }

        // The team is set after the loader has finished, when testCharacter has been assigned.
        testCharacter.team = Entity.TEAM.PLAYER;
    }

    private IEnumerator LoadHeroEntity(HeroDM heroDM, Vector2 spawnPos2D)
    {
        List<AssetBundleInfo> assetInfos = new List<AssetBundleInfo>();
        assetInfos.Add(new AssetBundleInfo
        {
            assetName = heroDM.assetName, 
            bundleId = heroDM.bundleId
        });     

        yield return StartCoroutine(AssetBundleManager.instance.PreloadAssetBundles(assetInfos, false));

        // A throwaway instance with maximum base stats, no relics and the upgrade level from
        // ParticleTesterParams.
        HeroInstance heroInstance = new HeroInstance
        {
            id = "fake", 
            heroId = heroDM.id, 
            heroDM = heroDM, 
            hp = heroDM.maxBaseHP,
            attack = heroDM.maxDamage,
            xp = 10,
            relics = new RelicEquipSlot[0],
            upgradeLevel = DisposableSingleton<ParticleTesterParams>.instance.level
        };

        EntityFactory.instance.CreateHero(heroInstance, spawnPos2D, (HeroEntity h) =>
        {
            testCharacter = h;
        });

        // Polls each frame until the CreateHero callback assigns testCharacter.
        while(testCharacter == null)
        {
            yield return null;
        }        
    }

    private IEnumerator LoadEnemyEntity(EnemyDM enemyDM, Vector2 spawnPos)
    {
        List<AssetBundleInfo> assetInfos = new List<AssetBundleInfo>();
        assetInfos.Add(new AssetBundleInfo
        {
            assetName = enemyDM.assetName, 
            bundleId = enemyDM.bundleId
        });     

        yield return StartCoroutine(AssetBundleManager.instance.PreloadAssetBundles(assetInfos, false));

        TheaterController.DummyEnemyDef dummyDef = new TheaterController.DummyEnemyDef
        {
            enemyDmId = enemyDM.id,
            hp = 1
        };

        EntityFactory.instance.CreateDummyEnemy(enemyDM, dummyDef, delegate (DummyEnemyEntity enemy)
        {
            // The callback aims the enemy at the origin, stores it as testCharacter and moves it
            // to the spawn point, which ends the wait below.
            enemy.SetTargetPos(Vector2.zero);
            testCharacter = enemy;
            testCharacter.position2D = spawnPos;
        });

        while(testCharacter == null)   
        {
            yield return null;
        }
    }

    public void OnAttackButton()
    {
        testCharacter.Attack();
    }

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.Z))
        {
            // Any level other than 1 switches back to 1, so Z alternates between 1 and 1.5.
            float zoomLevel = currentZoomLevel != 1f ? 1f : 1.5f;
            SetZoom(zoomLevel);
        }

        // Keys 1 to 4 set the time scale to 1, 0.6, 0.3 and 0.
        if(Input.GetKeyDown(KeyCode.Alpha1))
        {
            OnTimeScale1X();
        }

        if(Input.GetKeyDown(KeyCode.Alpha2))
        {
            OnTimeScale06X();
        }

        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            OnTimeScale03X();
        }

        if(Input.GetKeyDown(KeyCode.Alpha4))
        {
            OnTimeScale0X();
        }
    }

    public void OnIdleButton()
    {
        testCharacter.PlayAnimation(BaseAssetController.AnimationId.idle, null, null, float.MaxValue, true);
    }

    public void OnRunButton()
    {
        Debug.Log("OnRunButton");
        testCharacter.PlayAnimation(BaseAssetController.AnimationId.run, null, null, float.MaxValue, true);
    }

    public void OnSPButton()
    {
        if(testCharacter.allSkillComponents == null || testCharacter.allSkillComponents.Length == 0)
        {
            Log.Error("Current character doesn't have any skills");
            return;
        }

        int skillIndex = DisposableSingleton<ParticleTesterParams>.instance.skillIndex;

        // Rejects indexes past the end: with 3 skills, index 3 fails because 2 < 3.
        if( (testCharacter.allSkillComponents.Length - 1) < skillIndex)
        {
            Log.Error("skill index to trigger doesn't exists. skillsCount: {0}", testCharacter.allSkillComponents.Length);
            return;
        }

        Skill skill = testCharacter.allSkillComponents[skillIndex];

        if(skill == null)
        {
            Log.Error("Skill index to return is null");
            return;
        }
        else if(skill.datamodel.trigger.skillTriggerType != SkillTriggerType.MANUAL)
        {
            //change the triggering type of the skill to manual
            GameObject.Destroy(skill.trigger);

            // A skill without a manual trigger gets its trigger replaced by a manual one bound to
            // it, so OnStart below can fire it on demand.
            skill.trigger = skill.gameObject.AddComponent<ManualTriggerSkillComponent>();
            skill.trigger.skill = skill;
        }

        skill.applyMethod.OnStart();
    }

    public void OnDeathButton()
    {
        Debug.Log("OnDeathButton");

        if(testCharacter == null)
        {
            Log.Error("Test character already dead ... unable to test this again ...");
            return;
        }

        // Deals damage equal to the current hp, so one press kills the character.
        testCharacter.ApplyDamageDebug(testCharacter.currentHp);
    }

    public void OnTimeScale1X()
    {
        MiniGameRealTime.instance.timeScale = 1f;
    }

    public void OnTimeScale06X()
    {
        MiniGameRealTime.instance.timeScale = 0.6f;
    }

    public void OnTimeScale03X()
    {
        MiniGameRealTime.instance.timeScale = 0.3f;
    }

    public void OnTimeScale0X()
    {
        MiniGameRealTime.instance.timeScale = 0f;
    }

    public void OnCreateParticleButton()
    {
        StartCoroutine(OnCreateParticleButtonCoroutine());
    }

    public IEnumerator OnCreateParticleButtonCoroutine()
    {
        if(actualParentTransformer == null) //in case it doesn't exists..move it in
        {
            // The button slides in only while no template exists; scaling by Vector3.up zeroes its
            // x and z, removing Start's offset over 0.2 seconds.
            HOTween.To(addLayerButton.transform, 0.2f, new TweenParms().Prop("localPosition", Vector3.Scale(addLayerButton.transform.localPosition, Vector3.up)));
        }

        // Each press adds a new template under the particle container, and earlier templates stay.
        GameObject parent = NGUITools.AddChild(particlesContainer.gameObject, true);
        parent.name = "NewParticleTemplate";

        // The newest Transformer becomes the target of OnAddLayer.
        actualParentTransformer = NGUITools.AddChild(parent, false);
        actualParentTransformer.name = "Transformer";

        GameObject layer = NGUITools.AddChild(actualParentTransformer, false);
        layer.name = "TopLayer";
        // Layers are spaced along z toward the camera at z -1500: top at -50, middle at -25,
        // bottom at 0.
        layer.transform.localPosition = Vector3.back * 50;       

        layer = NGUITools.AddChild(actualParentTransformer, false);
        layer.name = "MiddleLayer";
        layer.transform.localPosition = Vector3.back * 25;

        layer = NGUITools.AddChild(actualParentTransformer, false);
        layer.name = "BottomLayer";

        yield return null;
    }

    public void OnAddLayer()
    {
        // Does nothing until a template has been created.
        if(actualParentTransformer == null)
        {
            return;
        }

        GameObject layer = NGUITools.AddChild(actualParentTransformer, false);
        layer.name = "NewLayer";
    }
}
