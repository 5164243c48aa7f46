/*
 * Base for menu buttons that can be dimmed, hidden and priced. Dimming turns on the icon dimmer
 * and, if present, the price dimmer; hiding turns the icon off. Unless overridden, the price comes
 * from the label text, and tap and confirm behaviour are left to subclasses.
 */
using UnityEngine;

public class DimmableButton : MonoBehaviour
{
	private bool 					_isDimmed;
	public bool 					isDimmed
	{
		get
		{
			return _isDimmed;
		}
		set
		{
			_isDimmed = value;
			iconDimmerSprite.gameObject.SetActive(value);
			
			if (priceDimmerSprite != null)
				priceDimmerSprite.gameObject.SetActive(value);
		}
	}


	protected virtual bool needConfirmation
	{ 	get	{ return false;	} }


	public virtual int price
	{
		get
		{
			int price = int.MaxValue;
			// Reads the price from the label text; for example "150" gives 150.
			int.TryParse(label.text, out price);
			return price;
		}
	}
	
	protected virtual bool canAfford
	{
		get
		{
			// The wallet decides affordability against the price above or a subclass override.
			return Wallet.instance.HasEnoughCoins(price);
		}
	}

	private bool _isHide;
	public bool isHide
	{
		set
		{
			_isHide = value;
			
			icon.gameObject.SetActive(!_isHide);
		}
	}

	public GameObject 				icon;
	public UISprite 				iconDimmerSprite;
	public UISprite 				priceDimmerSprite;
	public UISprite 				foreground;
	public UILabel					label;
	private UIButton _button;
	protected UIButton button
	{
		get { 
			// Found among the children on first access, then cached.
			if (_button == null) 
				_button = GetComponentInChildren<UIButton>();
			return _button;
		}
	}

	
	public virtual void OnTap()
	{
		
	}
	
	public virtual void YesAction()
	{
		
	}
	
}
