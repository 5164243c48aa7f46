using System;


[Serializable]
public class PurchasableInventoryItem : PurchasableItem
{
    public Rarity rarity { get; private set; }
    public StoreOfferDM offer { get; private set; }

    /// <summary>
    /// Every base field is read from the offer, with the item type fixed to NONE, so a null offer
    /// throws before the body runs.
    /// </summary>
    public PurchasableInventoryItem(StoreOfferDM offer, ItemCost[] costs) : base(offer.id, ItemType.NONE, offer.hardCost, offer.timesToOpen, offer.finalPrice, costs, offer.description, offer.Bucket, offer.ExpirationTime, offer.discount, offer.priceRef, offer.iapId)
    {
        this.rarity = offer.rarity;
        this.name = offer.name;
        // Keeps the whole source offer reachable, beyond the copied fields.
        this.offer = offer;
    }

    /// <summary>
    /// Same as above, except the name comes from offerName rather than offer.name.
    /// </summary>
    public PurchasableInventoryItem(StoreOfferDM offer, ItemCost[] costs, string offerName) : base(offer.id, ItemType.NONE, offer.hardCost, offer.timesToOpen, offer.finalPrice, costs, offer.description, offer.Bucket, offer.ExpirationTime, offer.discount, offer.priceRef, offer.iapId)
    {
        this.rarity = offer.rarity;
        this.name = offerName;
        this.offer = offer;
    }
}
