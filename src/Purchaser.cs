/*
 * Sets up Unity IAP with two non-consumable products and, as the store listener, applies each
 * product that is owned or just bought. For removeads it writes ADS 2 and hides the ads object.
 * For level_pack_2 it writes level_pack_2 1 and hides the pack offer. Other steps depend on the
 * loaded scene's build index: index 1 adds TranslateME to the label objects, and other scenes
 * reach the Player car or the endofdemo component. BuyProduct works only after OnInitialized has
 * stored the controller.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class Purchaser : MonoBehaviour, IStoreListener
{
    private IStoreController controller;
    public GameObject levelpack;
    public GameObject ads;
    public GameObject levelpackPText;
    public GameObject adsPText;
    /// <summary>
    /// These are the product IDs registered with the store; ProcessPurchase matches against index 0
    /// and index 1.
    /// </summary>
    private string[] ProductsNCon = {"removeads","level_pack_2"}; 
    // Use this for initialization
    void Start()
    {
        var module = StandardPurchasingModule.Instance();
        var builder = ConfigurationBuilder.Instance(module);
        foreach (var ProdNCon in ProductsNCon)
        {
            builder.AddProduct(ProdNCon,ProductType.NonConsumable); 
        }
        // Initialization is asynchronous, and its result arrives through OnInitialized or
        // OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    public void OnInitialized(IStoreController controllers, IExtensionProvider provider)
    {
        controller = controllers;
        print("Ready");
        var removeads = controller.products.WithID("removeads");
        var levelpack2 = controller.products.WithID(ProductsNCon[1]);
        // hasReceipt is true for a non-consumable that the store reports as owned, so owned
        // products are applied again each time this scene starts.
        if (removeads.hasReceipt)
        {
            if (Application.loadedLevel == 1)
            {
                PlayerPrefs.SetInt("ADS", 2);
                ads.SetActive(false);
                adsPText.AddComponent<TranslateME>();
            }
            else
            {
                PlayerPrefs.SetInt("ADS", 2);
                ads.SetActive(false);
                GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().CoolerPremium();
            }
        }
        if (levelpack2.hasReceipt)
        {
            // In scenes other than 1 and 3 this product changes nothing, not even the saved flag.
            if (Application.loadedLevel == 1)
            {
                PlayerPrefs.SetInt("level_pack_2", 1);
                levelpack.SetActive(false);
                levelpackPText.AddComponent<TranslateME>();
            }
            else if (Application.loadedLevel == 3)
            {
                PlayerPrefs.SetInt("level_pack_2", 1);
                levelpack.GetComponent<endofdemo>().endofdemoobj.SetActive(false);
                levelpack.GetComponent<endofdemo>().enabled = false;
            }
        }

    }

    public void OnInitializeFailed(InitializationFailureReason reason)
    {
        print("Failed : " + reason.ToString());
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        print("Purch Failed : " + product);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (String.Equals(args.purchasedProduct.definition.id, ProductsNCon[0], StringComparison.Ordinal))
        {
            if (Application.loadedLevel == 1)
            {
                PlayerPrefs.SetInt("ADS", 2);
                ads.SetActive(false);
                adsPText.AddComponent<TranslateME>();
            }
            else
            {
                PlayerPrefs.SetInt("ADS", 2);
                ads.SetActive(false);
                GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().CoolerPremium();
            }

        }
        else if (String.Equals(args.purchasedProduct.definition.id, ProductsNCon[1], StringComparison.Ordinal))
        {
            if (Application.loadedLevel == 1)
            {
                PlayerPrefs.SetInt("level_pack_2", 1);
                levelpack.SetActive(false);
                levelpackPText.AddComponent<TranslateME>();
            }
            else if (Application.loadedLevel == 3)
            {
                PlayerPrefs.SetInt("level_pack_2", 1);
                levelpack.GetComponent<endofdemo>().endofdemoobj.SetActive(false);
                levelpack.GetComponent<endofdemo>().enabled = false;
            }
        }

        // Complete tells the store that the purchase is finished, and this also happens for an ID
        // that matched neither product.
        return PurchaseProcessingResult.Complete;
    }

    public void BuyProduct(string ID)
    {
        buyProduct(ID);
    }

    void buyProduct(string ID)
    {
        // Until OnInitialized runs, controller is null and the purchase is refused with a log
        // message; an unknown ID or an unavailable product is refused the same way.
        Product p = controller != null ? controller.products.WithID(ID) : null;
        if (p != null && p.availableToPurchase)
        {
            print("purhcasing...");
            // The outcome comes back through ProcessPurchase or OnPurchaseFailed.
            controller.InitiatePurchase(ID);
        }
        else
        {
            print("purchase error");
        }
    }
}
