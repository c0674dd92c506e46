/*
 * Sells gold and unlock items through Unity IAP. Awake fills the product id arrays, Start
 * registers two consumables and two non-consumables with UnityPurchasing, and OnInitialized stores
 * the controller and extensions that IsInitialized checks. BuyConsumable and BuyNonConsumable
 * start a purchase only when the store is ready and the product is available. ProcessPurchase
 * matches the bought id against the same arrays and grants the item through a ShopManager on this
 * object.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;


public class IAPManager : MonoBehaviour, IStoreListener
{
	
	/// <summary>
	/// Stays null until OnInitialized runs; every purchase path checks it first.
	/// </summary>
	private IStoreController m_StoreController;
	private IExtensionProvider m_StoreExtensionProvider; 

	/// <summary>
	/// Awake assigns only indexes 0 and 1 of each array; the other slots stay null.
	/// </summary>
	public string[] IDConsumable = new string[10];
	public string[] IDNonConsumable = new string[10];

	void Awake(){

		IDConsumable[0]= "gold1man";
		IDConsumable[1]= "gold12man";

		IDNonConsumable[0] = "adsfree";
		IDNonConsumable[1] = "knnoichi";
	}
	// Use this for initialization
	void Start ()
	{


		if (m_StoreController == null)
		{          
			InitializePurchasing();
		}
	}
	
	
	
	/// <summary>
	/// Returns early when already initialized. Otherwise it adds each product to one builder and
	/// starts UnityPurchasing, which later answers through OnInitialized or OnInitializeFailed.
	/// </summary>
	public void InitializePurchasing() 
	{
		if (IsInitialized())
		{ 
			return;
		}       
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		
		builder.AddProduct(IDConsumable[0], ProductType.Consumable); 
		UnityPurchasing.Initialize(this, builder);
		builder.AddProduct(IDConsumable[1], ProductType.Consumable); 
		UnityPurchasing.Initialize(this, builder);
		builder.AddProduct(IDNonConsumable[0], ProductType.NonConsumable);
		UnityPurchasing.Initialize(this, builder);		
		builder.AddProduct(IDNonConsumable[1], ProductType.NonConsumable);
		UnityPurchasing.Initialize(this, builder);		
	}

	/// <summary>
	/// _no indexes IDConsumable directly, so 1 buys the second consumable; a value outside the
	/// array throws.
	/// </summary>
	public void BuyConsumable(int _no)
	{
		BuyProductID(IDConsumable[_no]);
	}


	public void BuyNonConsumable(int _no){
		BuyProductID(IDNonConsumable[_no]);	
		
		
	}  
	
	
	private bool IsInitialized()
	{
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}
	
	
	/// <summary>
	/// InitiatePurchase only starts the flow. The result arrives later through ProcessPurchase or
	/// OnPurchaseFailed.
	/// </summary>
	private void BuyProductID(string productId)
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
	
	
	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error );
	}
	
	
	/// <summary>
	/// The ordinal comparison needs an exact, case-sensitive id match. The first consumable grants
	/// RequestGoldGet(1), the second RequestGoldGet(12), and the two non-consumables call
	/// RequestAdsSet and RequestKunoichiGet. Complete is returned even for an unrecognized id, so
	/// the store treats that purchase as finished.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		if (String.Equals(args.purchasedProduct.definition.id, IDConsumable[0], StringComparison.Ordinal))
		{
			GetComponent<ShopManager>().RequestGoldGet(1);
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
		}
		
		else if (String.Equals(args.purchasedProduct.definition.id, IDConsumable[1], StringComparison.Ordinal))
		{
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			GetComponent<ShopManager>().RequestGoldGet(12);

		}

		else if (String.Equals(args.purchasedProduct.definition.id, IDNonConsumable[0], StringComparison.Ordinal))
		{
			GetComponent<ShopManager>().RequestAdsSet();
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
		}
		else if (String.Equals(args.purchasedProduct.definition.id, IDNonConsumable[1], StringComparison.Ordinal))
		{
			GetComponent<ShopManager>().RequestKunoichiGet();
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
		}
		else 
		{
			Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
		}

		// Return a flag indicating whether this product has completely been received, or if the application needs 
		// to be reminded of this purchase at next app launch. Is useful when saving purchased products to the cloud, and when that save is delayed.
		return PurchaseProcessingResult.Complete;
	}
	
	
	/// <summary>
	/// Only logs the failure; no game state changes.
	/// </summary>
	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		// A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
		// this reason with the user to guide their troubleshooting actions.
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
	}
}
