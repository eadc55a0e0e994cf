/*
 * Sells five consumable gem packs through Unity IAP and credits the gems to the Diamante balance
 * in PlayerPrefs. Start asks the store to initialize, and the result comes back in OnInitialized.
 * That callback keeps the controller in static fields shared by every instance and kept across
 * scene loads, so later instances skip initialization. Once the controller exists, Update rewrites
 * the five price labels each frame. The Buy methods start a purchase through BuyProductID, and the
 * store answers through ProcessPurchase, which adds the gems, or OnPurchaseFailed, which only
 * logs.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class Purchaser : MonoBehaviour, IStoreListener
{
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

	/// <summary>
	/// Price labels for the five packs, in the same order as the ids below.
	/// </summary>
	public Text buyButton1;
	public Text buyButton2;
	public Text buyButton3;
	public Text buyButton4;
	public Text buyButton5;

	/// <summary>
	/// Product ids registered in InitializePurchasing and matched in ProcessPurchase. Each pack
	/// credits the gem count named in its id.
	/// </summary>
	public static string gems250 = "gems250";
	public static string gems650 = "gems650";
	public static string gems1400 = "gems1400";
	public static string gems4000 = "gems4000";
	public static string gems10000 = "gems10000";
	
	void Start()
    {
		// Initialization is asynchronous, so the controller may still be null after this call. The
		// second check then returns, and Update fills the labels once OnInitialized has run.
		if (m_StoreController == null)
		{
			InitializePurchasing();
		}

		if (m_StoreController == null)
		{
			return;
		}

		// Each label is the localized price followed directly by the ISO currency code with no
		// space, such as 0.99USD.
		buyButton1.text = m_StoreController.products.WithID(gems250).metadata.localizedPrice.ToString()  + m_StoreController.products.WithID(gems250).metadata.isoCurrencyCode.ToString(); 
		buyButton2.text = m_StoreController.products.WithID(gems650).metadata.localizedPrice.ToString()  + m_StoreController.products.WithID(gems650).metadata.isoCurrencyCode.ToString(); 
		buyButton3.text = m_StoreController.products.WithID(gems1400).metadata.localizedPrice.ToString() + m_StoreController.products.WithID(gems1400).metadata.isoCurrencyCode.ToString();
		buyButton4.text = m_StoreController.products.WithID(gems4000).metadata.localizedPrice.ToString() + m_StoreController.products.WithID(gems4000).metadata.isoCurrencyCode.ToString();	
		buyButton5.text = m_StoreController.products.WithID(gems10000).metadata.localizedPrice.ToString() + m_StoreController.products.WithID(gems10000).metadata.isoCurrencyCode.ToString();	
		
    }

	void Update()
	{
		if (m_StoreController == null)
		{
			return;
		}

		// Repeated each frame so the labels appear as soon as the controller is set, even when
		// Start ran before initialization finished.
		buyButton1.text = m_StoreController.products.WithID(gems250).metadata.localizedPrice.ToString()  + m_StoreController.products.WithID(gems250).metadata.isoCurrencyCode.ToString(); 
		buyButton2.text = m_StoreController.products.WithID(gems650).metadata.localizedPrice.ToString()  + m_StoreController.products.WithID(gems650).metadata.isoCurrencyCode.ToString(); 
		buyButton3.text = m_StoreController.products.WithID(gems1400).metadata.localizedPrice.ToString() + m_StoreController.products.WithID(gems1400).metadata.isoCurrencyCode.ToString();
		buyButton4.text = m_StoreController.products.WithID(gems4000).metadata.localizedPrice.ToString() + m_StoreController.products.WithID(gems4000).metadata.isoCurrencyCode.ToString();	
		buyButton5.text = m_StoreController.products.WithID(gems10000).metadata.localizedPrice.ToString() + m_StoreController.products.WithID(gems10000).metadata.isoCurrencyCode.ToString();	
	}

    public void InitializePurchasing()
    {
        // Prevents registering the products and calling Initialize a second time.
        if (IsInitialized())
        {
            return;
        }
		
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		
        builder.AddProduct(gems250, ProductType.Consumable);
		builder.AddProduct(gems650, ProductType.Consumable);
		builder.AddProduct(gems1400, ProductType.Consumable);
		builder.AddProduct(gems4000, ProductType.Consumable);
		builder.AddProduct(gems10000, ProductType.Consumable);
		
        // Passes this object as the listener, so the callbacks below receive the outcome.
        UnityPurchasing.Initialize(this, builder);
    }


    private bool IsInitialized()
    {
        // Both references are set together in OnInitialized, so either being null means
        // initialization has not succeeded.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


	public void Buy250()
    {
        BuyProductID(gems250);
	}

	public void Buy650()
    {
        BuyProductID(gems650);
	}

	public void Buy1400()
    {
        BuyProductID(gems1400);
	}

	public void Buy4000()
    {
        BuyProductID(gems4000);
	}
	
	public void Buy10000()
    {
        BuyProductID(gems10000);
	}

    /// <summary>
    /// Starts a purchase only when the store is ready and the id maps to an available product;
    /// otherwise it just logs. The result arrives later through ProcessPurchase or
    /// OnPurchaseFailed.
    /// </summary>
    void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }


    /// <summary>
    /// Only logs. The static fields stay null, so buying and the label updates remain inactive.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Adds the pack's gems to the stored balance, so a balance of 100 plus gems650 gives 750.
    /// Complete is returned for every id, including unrecognized ones, so the store treats each
    /// transaction as finished.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (String.Equals(args.purchasedProduct.definition.id, gems250, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			PlayerPrefs.SetInt("Diamante", PlayerPrefs.GetInt("Diamante") + 250); 
		}
		else if (String.Equals(args.purchasedProduct.definition.id, gems650, StringComparison.Ordinal))
		{
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			PlayerPrefs.SetInt("Diamante", PlayerPrefs.GetInt("Diamante") + 650); 
		}
		else if (String.Equals(args.purchasedProduct.definition.id, gems1400, StringComparison.Ordinal))
		{
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			PlayerPrefs.SetInt("Diamante", PlayerPrefs.GetInt("Diamante") + 1400); 
		}
		else if (String.Equals(args.purchasedProduct.definition.id, gems4000, StringComparison.Ordinal))
		{
			PlayerPrefs.SetInt("Diamante", PlayerPrefs.GetInt("Diamante") + 4000); 
		}
		else if (String.Equals(args.purchasedProduct.definition.id, gems10000, StringComparison.Ordinal))
		{
			PlayerPrefs.SetInt("Diamante", PlayerPrefs.GetInt("Diamante") + 10000); 
		}

        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }
        return PurchaseProcessingResult.Complete;
    }


    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // Logs the store-specific id rather than the product id used elsewhere.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
