using UnityEngine;

/// <summary>
/// In-app purchases. A product is granted only when the store answers paid. Made in the menu and
/// kept across scenes.
/// </summary>
public class Purchaser : PersistentService<Purchaser>
{
    public ProductID[] products;

    /// <summary>
    /// 0 no ads, 2 every character, 3 every vehicle, 8 all of those and every ramp, 9 the next ramp.
    /// </summary>
    public void BuyProductID(int index)
    {
        if (!Store.Buy(products[index].id))
        {
            AdsManager.Instance.ShowToast("Purchase failed");
            return;
        }
        if (index == 0 || index == 8)
        {
            PlayerPrefs.SetInt("NoAds", 1);
        }
        if (index == 2 || index == 8)
        {
            for (int i = 1; i <= 8; i++)
                PlayerPrefs.SetInt("CharUnlocked" + i, 1);
        }
        if (index == 3 || index == 8)
        {
            PlayerPrefs.SetInt("AllVehiclesUnlocked", 1);
            if (PurchaseChecr.obj)
                PurchaseChecr.obj.CheckLock();
        }
        if (index == 8)
        {
            PlayerPrefs.SetInt("TotalRampsUnlocked", 10);
        }
        if (index == 9)
        {
            unlockmanager.inst.PurchaseSuccess();
        }
    }
}
