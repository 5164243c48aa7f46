/*
 * Runs an interactive map element through the states Idle, WarmingUp, Active, then CoolDown or
 * FinalCoolDown, setting a trigger named after each state on every Animator. StartAndInit stores
 * the data, attaches the configured skill if it exists, then waits for the map before placing the
 * object and entering Idle. The trigger type chooses how warm-up starts: TIME starts a timed
 * warm-up by itself, ONDEMAND starts one on a tap in Idle, and TAP fills a percentage per tap.
 * Activation counts a use and executes the skill; cooldown begins only when FinishActivation is
 * called, and Initialize restarts the cycle afterwards unless loopTimes uses are spent.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// InteractiveElementActivator
/// </summary>
public class IEActivator : Entity
{
    #region Attributes
    /// <summary>
    /// Every state change and every non-final tap sets a trigger on each of these; StartAndInit
    /// stops before positioning if the array is null or empty.
    /// </summary>
    public Animator[] animators;

    public InteractiveElementDM interactiveElementData;

    public InteractiveElementState state;

    /// <summary>
    /// Taps counted toward interactiveElementData.amount in TAP mode; reset to 0 when activation
    /// fires.
    /// </summary>
    private short tapAmount;

    /// <summary>
    /// Number of activations so far, compared with loopTimes and, for TIME triggers, with amount.
    /// </summary>
    private int times;

    private Skill skill;

    public string OnTapTrigger = "OnTap";

    /// <summary>
    /// Progress from 0 to 100 shown on percentLabel, filled either by taps or by WaitWithUpdate.
    /// </summary>
    private short activationPercent;

    public UILabel percentLabel;
    
    public enum InteractiveElementState
    {
        Idle,
        WarmingUp,
        Active,
        CoolDown,
        FinalCoolDown
    }
    #endregion

    /// <summary>
    /// Yields nothing; setup runs through StartAndInit instead.
    /// </summary>
    protected override IEnumerator InitCoroutine()
    {
        yield break;
    }

    protected override string assetName
    {
        get { return interactiveElementData.assetName; }
    }

    protected override int bundleId
    {
        get { return interactiveElementData.bundleId; }
    }

    /// <summary>
    /// Returns this gameobject collider.
    /// </summary>
    public override Collider tapCollider
    {
        get
        {
            return this.collider;
        }
    }

    /// <summary>
    /// Get the activation percent.
    /// </summary>
    public short ActivationPercent
    {
        get
        {
            return this.activationPercent;
        }
    }

    /// <summary>
    /// Initiates this instance.
    /// </summary>
    public void StartAndInit(InteractiveElementDM data)
    {
        this.interactiveElementData = data;        

        // If this returns, no skill is attached and SetPositionWhenMapLoaded never runs, so the
        // element never enters any state.
        if (this.animators == null || this.animators.Length == 0)
        {
            Log.Warning("Unable to initialize InteractiveElement {0}. needed animators are not set", data == null ? "unknown" : data.id);
            return;
        }

        // A null, empty or whitespace-only skillId, or one missing from skillsDM, leaves skill
        // null and activations only animate.
        if (!string.IsNullOrEmpty(this.interactiveElementData.skillId) && !string.IsNullOrEmpty(this.interactiveElementData.skillId.Trim()) 
            && ClientDataModel.current.skillsDM.ContainsKey(this.interactiveElementData.skillId))
        {
            SkillDM skillDM = ClientDataModel.current.skillsDM[this.interactiveElementData.skillId];
            this.skill = DisposableSingleton<SkillFactory>.instance.AttachSkill(this.gameObject, skillDM);
        }

        StartCoroutine(SetPositionWhenMapLoaded());        
    }

    // Since this object is a local object and not instantiated with Factory methods, it's NOT going to be positioned automatically
    // We need to do this manually and by doing so, we need to make sure that the map asset has already been loaded
    private IEnumerator SetPositionWhenMapLoaded()
    {
        while (DisposableSingleton<MissionController>.instance.map == null)
        {
            yield return null;
        }

        transform.position = VectorUtils.GetEntityPosition3D(position2D);

        Initialize();
    }

    private void Initialize()
    {
        this.SetCurrentState(InteractiveElementState.Idle);

        InteractiveElementTrigger currentTrigger = this.interactiveElementData.interactiveElementTrigger;

        switch (currentTrigger)
        {
            // For TIME triggers amount doubles as the warm-up duration passed to WaitWithUpdate.
            case InteractiveElementTrigger.TIME:
                // With amount above zero, automatic warm-ups stop once times reaches amount,
                // leaving the element in Idle.
                if (this.interactiveElementData.amount > 0 && this.times >= this.interactiveElementData.amount)
                {
                    return;
                }

                StartCoroutine(StartTimedWarmingUp());

                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Executes when Tap over InteractiveElement is detected.
    /// </summary>
    public override void OnTap()
    {
        // A loopTimes of zero or less means unlimited uses.
        if (this.interactiveElementData.loopTimes > 0 && this.times >= this.interactiveElementData.loopTimes)
        {
            Log.Debug("Tap Disabled, use times completed");
            return;
        }

        switch (this.interactiveElementData.interactiveElementTrigger)
        {
            case InteractiveElementTrigger.ONDEMAND:
                // Taps outside Idle are ignored, so a tap during warm-up or cooldown cannot start
                // a second timer.
                if(this.state == InteractiveElementState.Idle) 
                    StartCoroutine(StartTimedWarmingUp());
                
                break;
            case InteractiveElementTrigger.TAP:
                // Ignores taps once the count is full or once the element is Active or cooling
                // down.
                if (this.tapAmount >= this.interactiveElementData.amount
                    || (this.state != InteractiveElementState.Idle && this.state != InteractiveElementState.WarmingUp))
                {
                    break;
                }

                if (this.tapAmount == 0)
                {
                    this.SetCurrentState(InteractiveElementState.WarmingUp);
                }

                this.tapAmount++;

                // Example with amount 3: the taps give Math.Round(33.33)=33, Math.Round(66.67)=67,
                // then 100, which activates.
                this.SetActivationPercent((short)Math.Round((this.tapAmount * 100f / this.interactiveElementData.amount)));

                if (this.activationPercent == 100)
                {
                    this.tapAmount = 0;
                    this.StartActivation();
                }
                else
                {
                    this.SetTriggerOnAllAnimators(OnTapTrigger);                    
                }

                break;           
        }     
    }

    private IEnumerator StartTimedWarmingUp()
    {
        this.SetCurrentState(InteractiveElementState.WarmingUp);

        Log.Debug("Starting TimedWarmingUp For: {0}", gameObject.name);

        // Activation follows only after the full wait, measured in MiniGameRealTime.
        yield return StartCoroutine(WaitWithUpdate(this.interactiveElementData.amount));

        StartActivation();
    }

    private IEnumerator StartTimedCoolDown()
    {
        // After the last allowed use the element parks in FinalCoolDown and Initialize is never
        // called again.
        if (this.interactiveElementData.loopTimes > 0 && this.times >= this.interactiveElementData.loopTimes)
        {
            Log.Debug("No more waiting ... use times completed: {0}", this.times);
            this.SetCurrentState(InteractiveElementState.FinalCoolDown);
            yield break;
        }

        this.SetCurrentState(InteractiveElementState.CoolDown);

        // After timeToReload, Initialize returns to Idle and, for TIME triggers, starts the next
        // warm-up.
        yield return StartCoroutine( WaitWithUpdate(this.interactiveElementData.timeToReload));

        Initialize();
    }

    /// <summary>
    /// Counts the percent up as time passes; elapsedTime actually holds the time remaining.
    /// Example: waitTime 4, one second in, remaining 3 gives 100 - floor(75) = 25. A waitTime of 0
    /// skips the loop and leaves the percent at 0.
    /// </summary>
    private IEnumerator WaitWithUpdate(float waitTime)
    {
        this.activationPercent = 0;

        var initialTime = Singleton<MiniGameRealTime>.instance.time;
        var finalTime = initialTime + waitTime;
        var elapsedTime = 0f;

        while (Singleton<MiniGameRealTime>.instance.time < finalTime)
        {
            yield return null;

            elapsedTime = finalTime - Singleton<MiniGameRealTime>.instance.time;

            var currentPercent = (short)(100 - Math.Floor((elapsedTime * 100f) / waitTime));

            // Only touches the label when the whole-number percent changes.
            if (currentPercent != this.activationPercent)
            {
                this.SetActivationPercent(currentPercent);
            }
        }
    }

    private void SetActivationPercent(short percent)
    {
        this.activationPercent = percent;

        if (percentLabel != null)
        {
            this.percentLabel.text = percent.ToString("N0");
        }
    }

    private void SetCurrentState(InteractiveElementState state)
    {
        this.state = state;
        // Each Animator controller therefore needs triggers named Idle, WarmingUp, Active,
        // CoolDown and FinalCoolDown.
        this.SetTriggerOnAllAnimators(this.state.ToString());
        Log.Debug("GoName: {0}, current state: {1}", gameObject.name, this.state.ToString());
    }

    private void SetTriggerOnAllAnimators(string stateName){
        for(int i = 0 ; i < this.animators.Length ; i++ ){
            this.animators[i].SetTrigger(stateName);            
            Log.Debug("Set trigger to animator: {0}, {1}", this.animators[i].gameObject.PathName(), stateName);
        } 
    }
    #region
    private void StartActivation()
    {
        // Counted before the state change so the loopTimes checks in OnTap and StartTimedCoolDown
        // include this use.
        this.times++;

        this.SetCurrentState(InteractiveElementState.Active);

        if (this.skill != null)
        {
            this.skill.Execute();
        }
    }

    /// <summary>
    /// Method called at the end of "OnGoCoolDown" animations by an Animator "Started" State EndEvent 
    /// Use "this" as ReceiverName and "FinishActivation" as Function name
    /// </summary>
    public void FinishActivation()
    {
        // Starting cooldown here rather than in StartActivation lets the Active state last as long
        // as its animation.
        StartCoroutine(this.StartTimedCoolDown());
    }
    #endregion
}
