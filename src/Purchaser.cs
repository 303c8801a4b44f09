/*
 * Buys remove_ads and has AdMobScript remove ads only when Store.Purchase reports success.
 */
using UnityEngine;

public class Purchaser : MonoBehaviour
{
    public static Purchaser INSTANCE { get; set; }

    private void Awake()
    {
        INSTANCE = this;
    }

    public void BuyRemoveAds()
    {
        if (Store.Purchase("remove_ads"))
            AdMobScript.INSTANCE.removeAds();
    }
}
