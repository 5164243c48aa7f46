/*
 * Popup showing a single sprite named by its Model. When opened without such a model, it hides the
 * sprite instead.
 */
using UnityEngine;

public class PreBattleSupportCardsPopupController : PopupController
{
    new public class Model : PopupDataModel
    {
        public string spriteName;
    }

    public UISprite consumableSprite;

    protected override void Start()
    {
        base.Start();
        Model data = PopupManager.CurrentPopupDM as Model;

        if (data == null)
        {
            consumableSprite.gameObject.SetActive(false);
        }
        else
        {
            consumableSprite.spriteName = data.spriteName;
        }
    }
}
