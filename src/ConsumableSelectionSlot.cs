/*
 * Shows one consumable slot in the pre-battle selection UI, either as a locked placeholder or as a
 * configured slot with name, quantity and an on or off look chosen by stock. Clicks go to
 * callbacks passed in by whoever configures the slot, so the slot holds no shop or skill logic of
 * its own.
 */
using System;
using UnityEngine;

public class ConsumableSelectionSlot : MonoBehaviour
{
    public GameObject onContainer;
    public GameObject offContainer;
    public GameObject lockContainer;
    public GameObject restrictedContainer;
    public UISprite consumableSprite;
    public UILabel quantityLabel;
    public UILabel nameLabel;

    //callback on click to open shop - pass consumable id
    private Action<string> openShop;

    //callback on click to toggle skill - pass consumable dm
    private Action<ConsumableDM> changeSkillLabel;

    private ConsumableDM _consumableDM;
    public ConsumableDM consumableDM
    {
        get
        {
            return _consumableDM;
        }
    }

    /// <summary>
    /// Locked placeholder: turning off the collider keeps both click handlers from being reached,
    /// and both the on and off views are hidden.
    /// </summary>
    public void Configure()
    {
        collider.enabled = false;      
        onContainer.SetActive(false);
        offContainer.SetActive(false);
        lockContainer.SetActive(true);
    }

    public void Configure(ConsumableDM a_consumableDM, Action<string> _openShop, Action<ConsumableDM> _changeSkillLabel)
    {
        _consumableDM = a_consumableDM;
        openShop = _openShop;
        changeSkillLabel = _changeSkillLabel;

        nameLabel.text = consumableDM.skillDM.name;
        int consumableQuantity = consumableDM.quantity;
        quantityLabel.text = consumableQuantity.ToString();
        
        // Quantity picks the view. A quantity of 3 shows the on container and the on asset, and 0
        // shows the off container and the off asset. A negative value hides both containers but
        // still uses the on asset.
        onContainer.SetActive(consumableQuantity > 0);
        offContainer.SetActive(consumableQuantity == 0);
        consumableSprite.spriteName = (consumableQuantity != 0) ? consumableDM.asset2dOn : consumableDM.asset2dOff;
    }

    /// <summary>
    /// Both click handlers do nothing until the data overload of Configure has stored a consumable
    /// and the matching callback.
    /// </summary>
    public void OnConsumableClick()
    {
        if (consumableDM != null && changeSkillLabel != null)
        {
            changeSkillLabel(consumableDM);            
        }
    }

    public void OnConsumableShopClick()
    {
        if (consumableDM != null && openShop != null)
        {
            openShop(consumableDM.id);
        }
    }
}
