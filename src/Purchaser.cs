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
        // Ads go only once the store answers that the product is paid.
        if (Store.Purchase("remove_ads"))
            AdMobScript.INSTANCE.removeAds();
    }
}
