using UnityEngine;
using System.Collections;

public class FrenzyBarController : MonoBehaviour
{
    #region Attrbutes
    public UILabel frenzyLabel;
    public UISprite frenzyBarNormal;
    public UISprite frenzyBarIncreased;
    public GameObject frenzyBarContainer;
    public UIButton frenzyButton;
    public GameObject frenzyButtonActiveMode;

    public float frenzyFullXPosition;

    public Color normalFrenzyBarColor;
    public Color highlightedFrenzyBarColor;

    public GameObject effectsContainer;
    public GameObject electricBar;
    public GameObject gradientBar;

    public float callAttentionEvery;
    public float callAttentionDuration;

    public bool debugActivateFrenzyMode;

    private int frenzyPointsToActivate;
    private float frenzyDuration;
    
    private float _fillAmount;
    private Holoville.HOTween.Tweener currentFillAnimation;
    private Holoville.HOTween.Tweener currentHighlightFillAnimation;

    private float accumulatedTimeForCallToAtention = 0f;

    private float depletionDeltaTime = 0f;

    public delegate void onActivateHandler(bool active);
    public event onActivateHandler onActivate;

    private Vector3 frenzyButtonLocalScale;
    private bool dynamicTutorialChecked = false;
    #endregion

    #region Properties
    public float fillAmount
    {
        get
        {
            return _fillAmount;
        }
        set
        {
            // Fill is kept within 0 to 1, so extra points after the bar is full are dropped.
            _fillAmount = Mathf.Clamp01(value);
            AnimateFrenzyBarFill(_fillAmount);

            // The button is clickable only while the bar is full.
            frenzyButton.enabled = isFrenzyAvailable;

            if (isFrenzyAvailable)
            {
                HighlightFrenzyBar();

                // Dynamic tutorial for frenzy mode: this must show ONLY ONCE and ONLY IF it hasn't been completed or dismissed
                if(!dynamicTutorialChecked)
                {
                    // The flag resets only in Configure, so the tutorial check runs at most once
                    // per configuration.
                    Singleton<DynamicTutorialsState>.instance.CheckStepById(ClientDataModel.current.arenaControlVarsDM.dynamicTutorialFrenzy, null);
                    dynamicTutorialChecked = true;
                }
            }
        }
    }

    public bool isFrenzyAvailable
    {
        get
        {
            return fillAmount >= 1f;
        }
    }

    private bool isAbleToCallForAtention
    {
        get
        {
            // callAttentionEvery of zero or below turns the attention effect off.
            return DisposableSingleton<MiniGameManager>.instance.hasStarted && //Minigame must have started
                    !DisposableSingleton<MiniGameManager>.instance.isFrenzyModeActive && //Must not be active in frenzy mode
                    !isFrenzyAvailable && //Must not be available to go frenzy
                    callAttentionEvery > 0; // Zero means NEVER
        }    
    }
    #endregion Properties

    #region Public Methods
    public void Configure()
    {
        frenzyPointsToActivate = ClientDataModel.current.arenaControlVarsDM.frenzyPointsToActivate;
        frenzyDuration = ClientDataModel.current.arenaControlVarsDM.frenzyDuration;

        fillAmount = 0f;

        // Points needed and duration come from the data model; frenzyPointsToActivate must be
        // above zero or the division in EnemyDeathHandler gives infinity, which the clamp turns
        // into a full bar.
        frenzyLabel.text = Singleton<AppLocalization>.instance.Get("Frenzy_Mode_Normal_Text");

        dynamicTutorialChecked = false;

        frenzyButtonLocalScale = frenzyButton.transform.localScale;
    }

    public void EnemyDeathHandler(InteracterEntity interacter)
    {
        // Don't calculate frenzy points while the frenzy is active
        if (DisposableSingleton<MiniGameManager>.instance.isFrenzyModeActive) return;

        var asEnemy = interacter as EnemyEntity;
        if(asEnemy == null)
        {
            Log.Warning("EnemyDeathHandler: interacter {0} is not an EnemyEntity. Impossible to calculate frenzy points.",interacter.name);
            return;
        }

        int pointsToAdd = asEnemy.frenzyPoints;

        // Each enemy adds its share, e.g. 5 points out of 20 adds 0.25 to the fill.
        fillAmount += (float) pointsToAdd / (float) frenzyPointsToActivate;
    }

    public void HighlightFrenzyBar(bool shouldHighlight = true)
    {
        frenzyBarNormal.gameObject.SetActive(!shouldHighlight);
        frenzyBarIncreased.gameObject.SetActive(shouldHighlight);
        effectsContainer.SetActive(shouldHighlight);

        if (shouldHighlight)
        {
            // Stopping by name works only because the coroutine is started by name in Update.
            StopCoroutine("CallForAtention");
            accumulatedTimeForCallToAtention = 0;

            frenzyLabel.text = Singleton<AppLocalization>.instance.Get("Frenzy_Mode_Ready");
        }
        else
        {
            frenzyLabel.text = Singleton<AppLocalization>.instance.Get("Frenzy_Mode_Normal_Text");
        }
    }

    public void AnimateFrenzyBarFill(float filling)
    {
        // Kill current animation if we receive one.
        // Even if it's the same filling, it may cause issues if we kill after we run some logic in finalizeFillAnimation() callback
        // All animations are fast, so let's not skip one
        if (currentFillAnimation != null)
        {
            currentFillAnimation.Kill();
            currentFillAnimation = null;
        }

        if(currentHighlightFillAnimation != null)
        {
            currentHighlightFillAnimation.Kill();
            currentHighlightFillAnimation = null;
        }

        // The bar moves along X, with 0 meaning empty and frenzyFullXPosition meaning full.
        float newXPos = filling * frenzyFullXPosition;

        // The highlighted bar moves first; the normal bar then follows to wherever the highlighted
        // bar ended up.
        currentHighlightFillAnimation = Holoville.HOTween.HOTween.To(frenzyBarIncreased.transform, 0.15f, new Holoville.HOTween.TweenParms().Prop("localPosition", new Vector3(newXPos, 0f)).Ease(Holoville.HOTween.EaseType.EaseInOutExpo).OnComplete(() => {
            currentFillAnimation = Holoville.HOTween.HOTween.To(frenzyBarNormal.transform, 0.2f, new Holoville.HOTween.TweenParms().Prop("localPosition", frenzyBarIncreased.transform.localPosition).Ease(Holoville.HOTween.EaseType.EaseInExpo));
        }));
    }

    public void ActivateFrenzyMode()
    {
        // The manager flag is set first so EnemyDeathHandler stops adding points and Update starts
        // draining the bar.
        DisposableSingleton<MiniGameManager>.instance.isFrenzyModeActive = true;

        if (onActivate != null) onActivate(true);

        frenzyButton.enabled = false;
        frenzyLabel.text = Singleton<AppLocalization>.instance.Get("Frenzy_Mode_Activated");
        frenzyButtonActiveMode.SetActive(true);

        if (currentFillAnimation != null)
        {
            currentFillAnimation.Kill();
            currentFillAnimation = null;
        }

        if (currentHighlightFillAnimation != null)
        {
            currentHighlightFillAnimation.Kill();
            currentHighlightFillAnimation = null;
        }

        frenzyBarIncreased.gameObject.SetActive(true);
        // The highlighted bar stays at its full position and Update drains it from there.
        frenzyBarNormal.transform.localPosition = Vector3.zero; // animations might have cut in half, so just make sure this is at the bottom
    }

    public void DeactivateFrenzyMode()
    {
        // Listeners are told before the manager flag clears.
        if (onActivate != null) onActivate(false);
        DisposableSingleton<MiniGameManager>.instance.isFrenzyModeActive = false;

        HighlightFrenzyBar(false);

        frenzyButtonActiveMode.SetActive(false);

        frenzyBarNormal.gameObject.SetActive(true);
        frenzyBarIncreased.gameObject.SetActive(true);

        accumulatedTimeForCallToAtention = 0f;
        depletionDeltaTime = 0f;

        // Resetting the fill through the property also animates the bar to empty and disables the
        // button.
        fillAmount = 0f;
    }

    public void ShowEPRecievedAnim()
    {
        frenzyButtonActiveMode.SetActive(true);

        Holoville.HOTween.HOTween.To(frenzyButton.transform, 0.1f, new Holoville.HOTween.TweenParms().Prop("localScale", frenzyButtonLocalScale * 1.1f)
                                            .OnComplete(() => {
                                                Holoville.HOTween.HOTween.To(frenzyButton.transform, 0.15f, new Holoville.HOTween.TweenParms().Prop("localScale", frenzyButtonLocalScale));
                                                frenzyButtonActiveMode.SetActive(false);
                                            }));
    }
    #endregion

    #region Callbacks
    public void OnTap()
    {
        if(isFrenzyAvailable)
        {
            ActivateFrenzyMode();
        }
    }
    #endregion

    #region Private Methods
    private void PostCallForAtention()
    {
        electricBar.SetActive(true);
        gradientBar.SetActive(true);
        effectsContainer.SetActive(false);
    }
    #endregion

    #region Unity
    private IEnumerator CallForAtention()
    {
        // Use GradientBar instead of EpBarSmallFlash because it looks better
        effectsContainer.SetActive(true);
        gradientBar.SetActive(true);
        electricBar.SetActive(false);
        
        // Game-time delta is used, so the effect holds while game time is paused.
        for (float timer = callAttentionDuration; timer >= 0; timer -= Singleton<MiniGameRealTime>.instance.deltaTime)
        {
            yield return 0;
        }

        PostCallForAtention();

        // Resetting the counter lets Update start the effect again after another
        // callAttentionEvery seconds.
        accumulatedTimeForCallToAtention = 0f;
    }

    void Update()
    {
        // Continuously call for atention for dramatic purposes while not in frenzy mode and not ready to go frenzy
        if (isAbleToCallForAtention)
        {
            accumulatedTimeForCallToAtention += Singleton<MiniGameRealTime>.instance.deltaTime;

            // The counter is not reset when the coroutine starts, so Update starts it again every
            // frame until the effect ends.
            if (accumulatedTimeForCallToAtention >= callAttentionEvery)
            {
                StartCoroutine("CallForAtention");
            }
        }

        // Frenzy drains only while game time advances, so a pause keeps the remaining time.
        if (DisposableSingleton<MiniGameManager>.instance.isFrenzyModeActive && Singleton<MiniGameRealTime>.instance.deltaTime > 0)
        {
            // Calculate the amount of time that passed since frenzy became activated    
            depletionDeltaTime += Singleton<MiniGameRealTime>.instance.deltaTime;                

            // Check if frenzy became available and if it's deactivating it right away
            if (depletionDeltaTime >= frenzyDuration)
            {
                // reset bar fill amount and position                
                frenzyBarIncreased.transform.localPosition = Vector3.zero;

                // deactivate frenzy mode
                DeactivateFrenzyMode();
            }
            else
            {
                // Calculate normalized percent
                float normalizedPercent = 1 - (depletionDeltaTime) / frenzyDuration;

                // Calculate the next position and set it directly
                // not using Fill animation here to make sure the players sees exactly how much
                // they have remainning considering deltaTime
                var currentPos = frenzyBarIncreased.transform.localPosition;
                frenzyBarIncreased.transform.localPosition = new Vector3(frenzyFullXPosition * normalizedPercent, currentPos.y);
            } 
        }
    }
    #endregion
}
