/*
 * Pre-battle toggle for one passive item that costs soft currency. The slot keeps its selection,
 * mirrors it into the shared static PreBattleThirdController.passiveItems list, and moves the
 * item's cost into or out of softCurrencyAmount.tempSoftCurrencyChange on each select or deselect.
 * The shown balance therefore reflects pending spending. Configure must run with a non-null item
 * before clicks, and it restores an earlier selection only while that selection is still
 * affordable.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class PassiveItemSelectionSlot : MonoBehaviour
{
    public SoftCurrencyAmountController softCurrencyAmount;
    public GameObject offContainer;
    public GameObject onContainer;
    public UILabel nameLabel;
    public UILabel descriptionLabel;
    public UILabel costLabel;
    //callback on click to open shop - pass consumable id
    private Action<string> openShop;

    /// <summary>
    /// Pairs a widget with the colour it takes in one state. It is Serializable so the two lists
    /// can be filled in the Unity inspector.
    /// </summary>
    [Serializable]
    public struct ItemColorConfig
    {
        public UIWidget item;
        public Color color;

        public void ApplyColor()
        {
            item.color = color;
        }
    }

    public List<ItemColorConfig> selectedStateColorConfigs;
    public List<ItemColorConfig> unSelectedStateColorConfigs;

    private PassiveItemDM _passiveItemsDM;
    public PassiveItemDM passiveItemsDM
    {
        get
        {
            return _passiveItemsDM;
        }
    }

    private bool _isSelected;
    public bool isSelected
    {
        get
        {
            return _isSelected;
        }
        set
        {
            // Keeps the shared list free of duplicates: the id is added only when absent and
            // removed only when present, so assigning the same value twice leaves the list
            // unchanged.
            _isSelected = value;
            UpdatePassiveSprite();
            if (passiveItemsDM != null)
            {
                bool isCurrentlySelected = PreBattleThirdController.passiveItems.Contains(passiveItemsDM.id);
                if (_isSelected && !isCurrentlySelected)
                {
                    PreBattleThirdController.passiveItems.Add(passiveItemsDM.id);
                }
                else if (!_isSelected)
                {
                    if (isCurrentlySelected)
                    {
                        PreBattleThirdController.passiveItems.Remove(passiveItemsDM.id);
                    }
                }
            }
        }
    }

    public void Configure(PassiveItemDM item,Action<string> _openShop)
    {
        _passiveItemsDM = item;
        openShop = _openShop;
        
        var cost = passiveItemsDM.cost;

        // A stored preselection the player can no longer afford becomes false here, and the setter
        // then removes the id from the shared list.
        this.isSelected = (PreBattleThirdController.passiveItems.Contains(item.id) &&
            softCurrencyAmount.currentSoftCurrency >= cost);


        costLabel.text = cost.ToString();
        nameLabel.text = item.skillDM.name;
        descriptionLabel.text = item.skillDM.description;

        //Show reducing available softcurrency with preselected passive.if we can afford it
        if(_isSelected)
        {
            // Example: a preselected item costing 30 turns a tempSoftCurrencyChange of 0 into -30,
            // the same as selecting it by click.
            softCurrencyAmount.tempSoftCurrencyChange = softCurrencyAmount.tempSoftCurrencyChange - cost;
        }
    }

    /// <summary>
    /// Runs on every isSelected assignment. It shows the on or off container and applies the colour
    /// list for that state.
    /// </summary>
    private void UpdatePassiveSprite()
    {
        offContainer.SetActive(!isSelected);
        onContainer.SetActive(isSelected);

        if (isSelected)
        {
            for (int j = 0; j < selectedStateColorConfigs.Count; j++)
            {
                ItemColorConfig itemConf = selectedStateColorConfigs[j];
                itemConf.ApplyColor();
            }
        }
        else
        {
            for (int j = 0; j < unSelectedStateColorConfigs.Count; j++)
            {
                unSelectedStateColorConfigs[j].ApplyColor();
            }
        }
    }
    //Called in pre selection tick box by buy button on webplayer
    public void OnItemClick()
    {
        // There are three outcomes. A selected item is deselected and its cost is added back to
        // the pending change. An item whose cost exceeds currentSoftCurrency opens the shop with
        // an empty id; for example, a balance of 20 and a cost of 30 does this. Otherwise the item
        // is selected and its cost is deducted.
        if (passiveItemsDM != null)
        {
            int cost = passiveItemsDM.cost;
            if (_isSelected)
            {
                isSelected = false;
                softCurrencyAmount.tempSoftCurrencyChange = softCurrencyAmount.tempSoftCurrencyChange + cost;
            }
            else if (softCurrencyAmount.currentSoftCurrency < cost)
            {
                if (openShop != null)
                {
                    openShop("");
                }
            }
            else
            {
                isSelected = true;
                softCurrencyAmount.tempSoftCurrencyChange = softCurrencyAmount.tempSoftCurrencyChange - cost;
            }
        }
    }
}
