/*
 * A confirm button that decides every frame whether it is enabled. It is enabled only when the
 * wallet holds enough coins for price and the attached building is not a tower that is still
 * upgrading. The on and off sprites are switched to match. A tap asks the current spot's display
 * to act with no button, no confirmation and no description callback.
 */
using UnityEngine;

public class BuildableSpotButtonConfirm : MonoBehaviour {
    public GameObject spriteOff;
    public GameObject spriteOn;

    public IBuilding tower = null; 

    /// <summary>
    /// This defaults to 0, and a price of 0 is checked against the wallet like any other.
    /// </summary>
    public int _price = 0; 


    private UIButton _button;

    protected virtual bool canAfford {
        get { return DisposableSingleton<Wallet>.instance.HasEnoughCoins(price); }
    }

    public int price {
        get { return _price; }
        set { _price = value; }
    }

    protected UIButton button {
        get { 
            // The UIButton child is looked up on first use and cached.
            if(null == _button) {
                _button = GetComponentInChildren<UIButton>();
            }
            return _button; 
        }
    }
    
    public void OnTap() {
        // Returns quietly when the factory, the current spot or its display is not there.
        if (DisposableSingleton<BuildableSpotDisplayFactory>.instance == null || DisposableSingleton<BuildableSpotDisplayFactory>.instance.actualSpot == null || DisposableSingleton<BuildableSpotDisplayFactory>.instance.actualSpot.display == null) {
            return;
        }
        DisposableSingleton<BuildableSpotDisplayFactory>.instance.actualSpot.display.MakeAction(null, false, null);
    }

    void Start() {
        // Running Update once here makes the sprites correct from the first frame.
        Update();
    }

    void Update() {
        bool upgrading = (tower != null && this.tower is TowerEntity && ((TowerEntity)this.tower).isUpgrading);
        button.enabled = canAfford && !upgrading;

        spriteOn.SetActive(button.enabled);
        spriteOff.SetActive(!button.enabled);
    }
}
