/*
 * Offer cell for the first-time purchase popup. Setup stores the offer and shows its name,
 * description and hard currency cost, and a buy click passes that stored offer to onClickAction
 * when one is assigned.
 */
using UnityEngine;

public class FTUPofferItemController : MonoBehaviour
{
    FTUPStoreOfferDM offer;
    public UILabel titleLabel;
    public UILabel descriptionLabel;
    public UILabel priceLabel;
    public System.Action<FTUPStoreOfferDM> onClickAction;

    public void Setup(FTUPStoreOfferDM _offer)
    {
        offer = _offer;
        titleLabel.text = offer.name;
        descriptionLabel.text = offer.description;
        priceLabel.text = offer.hardCurrencyCost.ToString();
    }

    public void OnBuyClick()
    {
        if(onClickAction!= null)
        {
            onClickAction(offer);
        }
    }
}
