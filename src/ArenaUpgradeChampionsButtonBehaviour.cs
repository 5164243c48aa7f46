/*
 * A button that spends scrap to run a configured skill on every living hero, then locks itself for
 * that skill's cooldown. Configure must run first: it attaches the skill and subscribes to wallet
 * and minigame-start events, each of which re-evaluates whether the button is enabled. A tap goes
 * through isAbleToActivateFrenzy to YesAction, which executes the skill, withdraws the price and
 * starts ManageCooldown to fill the cooldown sprite.
 */
using UnityEngine;
using System.Collections;

public class ArenaUpgradeChampionsButtonBehaviour : DimmableButton
{
    public UISprite cooldownSprite;

    SkillDM skilldm;
    Skill skillInstance;
    
    public bool isOnCooldown
    { 
        get
        {
            return cooldownTimeRemaining > 0;
        }
    }

    float cooldownTimeRemaining = 0f;

    float _chargeMeter = 0f;
    public float chargeMeter
    {
        get
        {
            return _chargeMeter;
        }
        set
        {
            // Clamping keeps the sprite fill within 0..1, even if a caller passes a value outside
            // that range.
            _chargeMeter = Mathf.Clamp01(value);
            cooldownSprite.fillAmount = _chargeMeter;
        }
    }

    public void Configure()
	{
        label.text = ClientDataModel.current.arenaControlVarsDM.arenaUpgradeChampionsScrapCost.ToString();

        skilldm = ClientDataModel.current.skillsDM[ClientDataModel.current.arenaControlVarsDM.arenaUpgradeChampionsSkillId];
        //Load button skill
        skillInstance = SkillFactory.instance.AttachSkill(gameObject, skilldm);
        skillInstance.casterTeam = Entity.TEAM.PLAYER;


        Wallet.instance.onDepositToWallet += HandleWalletTransactions;
        Wallet.instance.onWithdrawFromWallet += HandleWalletTransactions;

        MiniGameManager.instance.onMinigameStarted += HandleOnMinigameStarted;

        EnableButton(isAbleToActivateFrenzy);
	}

    void HandleWalletTransactions(int amountToDeposit, int finalAmount)
    {
        EnableButton(isAbleToActivateFrenzy);
    }

    void HandleOnMinigameStarted()
    {
       // Unlike the wallet handler, this checks only canAfford and ignores cooldown and
       // hasStarted.
       EnableButton(this.canAfford);
    }



    public void EnableButton(bool shouldEnable)
    {
        
        button.enabled = shouldEnable;
        button.isEnabled = shouldEnable;

        isDimmed = !shouldEnable;   
    }

    public override void OnTap()
    {
        if (isAbleToActivateFrenzy)
        {
            YesAction();
        }
    }

    public override void YesAction()
    {
        foreach (var hero in EntityFactory.instance.heroes)
        {
            if (!hero.deadFlag)
            {
                // A single skill instance is reused, with its params replaced for each hero before
                // each Execute.
                skillInstance.skillParams = new SkillParams(hero);
                skillInstance.Execute();
            }
        }

        //Discount scrap from user;
        Wallet.instance.Withdraw(price);

        MiniGameManager.instance.upgradeChampionsActive = true;
        EnableButton(false);
        // The coroutine is hosted on MiniGameManager's instance, so it runs under that object's
        // lifetime rather than this button's.
        MiniGameManager.instance.StartCoroutine(ManageCooldown());
    }

    IEnumerator ManageCooldown()
    {
        var endTime = MiniGameRealTime.instance.time + skilldm.cooldown;
        while (MiniGameRealTime.instance.time < endTime)
        {
            
            cooldownTimeRemaining = endTime - MiniGameRealTime.instance.time;
            // With a 10 s cooldown and 4 s left, chargeMeter is 1 - 4/10 = 0.6, so the sprite
            // fills as time passes.
            chargeMeter = 1 - (endTime - MiniGameRealTime.instance.time) / skilldm.cooldown;
            
            yield return null;
        }

        MiniGameManager.instance.upgradeChampionsActive = false;
        cooldownTimeRemaining = 0f;
        // cooldownTimeRemaining is reset first so that isOnCooldown is false when the enable state
        // is rechecked.
        EnableButton(isAbleToActivateFrenzy);
    }

    bool isAbleToActivateFrenzy
    {
        get
        {
            // All three conditions must hold: no cooldown left, enough scrap, and a minigame that
            // has started.
            return !isOnCooldown && canAfford && MiniGameManager.instance.hasStarted;
        }
    }
}
