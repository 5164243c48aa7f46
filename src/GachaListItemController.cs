/*
 * Drives one entry of the scrollable hero list: Configure binds it to a hero record and a click
 * callback, shows the level for owned heroes or a padlock otherwise, and loads the portrait in a
 * coroutine. Clicks reach the callback only for owned heroes.
 */
using UnityEngine;
using System.Collections;

public class GachaListItemController : MonoBehaviour 
{
	public GameObject lockSprite;
	public GameObject levelContainer;
	public UILabel levelLabel;
	public PrefabProxy prefabProxy;
	public HeroLevelUpSaleComponent heroLevelUpSaleComp;
    public Color	disabledColor;

	private GachaController.HeroOwned heroOwned;
	private System.Action<GachaController.HeroOwned> clickAction;

	private void OnClick()
	{
		if(heroOwned == null || heroOwned.heroInstance == null || clickAction == null)
		{
			return;
		}

		clickAction(heroOwned);
	}

	public void Configure(GachaController.HeroOwned _heroOwned, System.Action<GachaController.HeroOwned> _clickAction)
	{
		// Stops any portrait load from an earlier Configure call so it can't finish on this entry.
		this.StopAllCoroutines();
		prefabProxy.StopAllCoroutines();

		heroOwned = _heroOwned;
		clickAction = _clickAction;

		// Turn on the level container when player has the hero, otherwise, a padlock will appear
		bool own = (heroOwned.heroInstance != null);
		levelContainer.SetActive(own);
		lockSprite.SetActive(!own);

		// Update hero level
		if(own)
		{
			levelLabel.text = heroOwned.heroInstance.level.ToString();
		}

		// Configure level up sale component
		if (heroLevelUpSaleComp != null)
		{
			heroLevelUpSaleComp.Configure(heroOwned.heroInstance);
		}

		StartCoroutine(this.ChangeAsset(_heroOwned.heroDM));
	}

	private IEnumerator ChangeAsset(HeroDM heroDM)
	{
		yield return StartCoroutine(prefabProxy.ChangeAssetCoroutine(heroDM.portraitAssetName, heroDM.metaGameBundleId, LayerMask.NameToLayer("List"), false));

		if (prefabProxy.Prefab == null)
		{
			yield break;
		}

		// The tint goes on a UIWidget at the prefab root or else on a PortraitManager's portrait;
		// with neither, the prefab is never activated here.
		UIWidget widget = prefabProxy.Prefab.GetComponent<UIWidget>();
		if (widget == null)
		{
			PortraitManager portrait = prefabProxy.Prefab.GetComponent<PortraitManager>();
			if (portrait == null)
			{
				Log.Warning("Unable to find portrait related to this prefab: {0}. Asset Disabled!", heroDM.portraitAssetName);
				yield break;
			}
			widget = portrait.portrait;
		}

		bool owned = (heroOwned.heroInstance != null);
		// Heroes the player doesn't own are tinted with disabledColor.
		widget.color = owned ? Color.white : disabledColor;

		// Waits one frame after tinting before the prefab is shown.
		yield return null;
		prefabProxy.Prefab.SetActive(true);
	}
}
