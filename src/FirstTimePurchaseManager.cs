/*
 * Tracks whether the first-time purchase offer is still available. UpdateStatus computes when the
 * offer window ends from the registration time and records whether any first-time offer was
 * already bought. isActive combines those values with the data model, the server clock and the
 * feature flag. UpdateStatus must run first: with the end time still 0, isActive is false for any
 * positive server time.
 */
using UnityEngine;

public class FirstTimePurchaseManager : Singleton<FirstTimePurchaseManager>
{
    bool hasPurchased;
    long _endTimeMilliseconds;
    long hoursToMillisecondsFactor = 3600000;

    public void UpdateStatus()
    {
        var clientDataModel = ClientDataModel.current;

        if (clientDataModel.ftupStoreDM == null)
        {
            return;
        }

        // The window end is registration time plus the duration in milliseconds; for example, a 48
        // hour duration adds 48 × 3,600,000 = 172,800,000 ms.
        _endTimeMilliseconds = Singleton<UserProfileManager>.instance.userProfile.basicUserData.registrationTs + ClientDataModel.current.generalConfigDM.ftupDurationInHours * hoursToMillisecondsFactor;
        foreach (var offer in clientDataModel.ftupStoreDM.Values)
        {
            if (Singleton<UserProfileManager>.instance.userProfile.purchases.ContainsKey(offer.sKU))
            {
                // hasPurchased is only ever set to true, and a single matching SKU is enough.
                hasPurchased = true;
                break;
            }
        }
    }

    public long endTimeMilliseconds
    {
        get
        {
            return _endTimeMilliseconds;
        }
    }

    public bool isActive()
    {
        ClientDataModel clientDataModel = ClientDataModel.current;

        if(clientDataModel == null || clientDataModel.ftupStoreDM == null)
        {
            return false;
        }

        if (hasPurchased)
        {
            return false;
        }

        if (TimeUtility.ServerTs > endTimeMilliseconds)
        {
            return false;
        }

        if(!clientDataModel.IsFeatureEnabled(FeatureType.FTUP))
        {
            return false;
        }

        return true;
    }
}
