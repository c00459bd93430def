/*
 * Forwards store button presses to the Purchaser component on the GameManagers object, looking
 * that object up again on every call.
 */
using UnityEngine;

public class PurchaseHelper: MonoBehaviour
{
    void Start(){
        // Refreshes the shown prices only when a Price1 value was saved earlier.
        if(PlayerPrefs.HasKey("Price1")){
            GameObject.Find("GameManagers").GetComponent<CompleteProject.Purchaser>().UpdatePrice();
        }
    }

    void Update(){}

    /// <summary>
    /// Each button method only passes the call on; the purchase itself is handled in Purchaser.
    /// </summary>
    public void BuyNonConsumableUnlimited() {
        GameObject.Find("GameManagers").GetComponent<CompleteProject.Purchaser>().BuyNonConsumableUnlimited();
    }

    public void BuyNonConsumableDiscount()
    {
        GameObject.Find("GameManagers").GetComponent<CompleteProject.Purchaser>().BuyNonConsumableDiscount();
    }

    public void BuyConsumable40()
    {
        GameObject.Find("GameManagers").GetComponent<CompleteProject.Purchaser>().BuyConsumable40();
    }

    public void BuyConsumable100()
    {
        GameObject.Find("GameManagers").GetComponent<CompleteProject.Purchaser>().BuyConsumable100();
    }

    public void RestorePurchases() {
        GameObject.Find("GameManagers").GetComponent<CompleteProject.Purchaser>().RestorePurchases();
    }
}
