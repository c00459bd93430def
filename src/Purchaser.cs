/*
 * Carries out the store purchases that PurchaseHelper forwards. Each buy asks the store for its
 * product and grants it only when the store answers paid: unlimited and discount set removeads to
 * 1, the coin packs add 40 or 100 coins, and the coin counters are refreshed. Start saves the
 * store's prices as Price1 to Price4, and UpdatePrice shows the saved ones on the price labels.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CompleteProject
{
    public class Purchaser : MonoBehaviour
    {
        public GameObject[] PriceLabels;
        static readonly string[] products = { "unlimited", "discount", "coins40", "coins100" };

        void Start()
        {
            for (int i = 0; i < products.Length; i++)
            {
                PlayerPrefs.SetString("Price" + (i + 1), Store.Price(products[i]));
            }
        }

        public void UpdatePrice()
        {
            for (int i = 0; i < PriceLabels.Length; i++)
            {
                PriceLabels[i].GetComponent<Text>().text = PlayerPrefs.GetString("Price" + (i + 1));
            }
        }

        public void BuyNonConsumableUnlimited()
        {
            if (Buy("unlimited"))
            {
                RemoveAds();
            }
        }

        public void BuyNonConsumableDiscount()
        {
            if (Buy("discount"))
            {
                RemoveAds();
            }
        }

        public void BuyConsumable40()
        {
            if (Buy("coins40"))
            {
                AddCoins(40);
            }
        }

        public void BuyConsumable100()
        {
            if (Buy("coins100"))
            {
                AddCoins(100);
            }
        }

        public void RestorePurchases()
        {
            foreach (string product in Store.Restore())
            {
                if (product == "unlimited" || product == "discount")
                {
                    RemoveAds();
                }
            }
        }

        bool Buy(string product)
        {
            bool paid = Store.Buy(product);
            if (!paid)
            {
                Debug.Log("Purchase not completed, nothing granted: " + product);
            }
            return paid;
        }

        void RemoveAds()
        {
            PlayerPrefs.SetInt("removeads", 1);
            GameObject.Find("CoinNumber").GetComponent<CoinValue>().updatecoins();
        }

        void AddCoins(int coins)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + coins);
            GameObject.Find("CoinNumber").GetComponent<CoinValue>().updatecoins();
        }
    }
}
