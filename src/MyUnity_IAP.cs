using UnityEngine;
using UnityEngine.Purchasing;//Unity IAP, the store

public class MyUnity_IAP : MonoBehaviour, IStoreListener {
	const string Pack_Weapons_ID = "pack_weapons";
	IStoreController storeController;

	void Start () {
		//Keep the UnityIAP object when switching scenes
		DontDestroyOnLoad(gameObject);

		// Initialize answers later through OnInitialized or OnInitializeFailed, and
		// storeController stays null until it succeeds.
		if (storeController == null) {
			ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			builder.AddProduct(Pack_Weapons_ID, ProductType.NonConsumable);
			UnityPurchasing.Initialize(this, builder);
		}
	}//END OF START METHOD*************************

	//Called by StoreManager_Script
	public void Buy_Weapons_Pack () {
		// Before a successful initialisation a purchase request is dropped without any message.
		if (storeController != null) {
			storeController.InitiatePurchase(Pack_Weapons_ID);
		}
	}//END OF METHOD

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions) {
		storeController = controller;
	}//END OF METHOD

	public void OnInitializeFailed (InitializationFailureReason error) {
	}//END OF METHOD

	//Only a processed purchase unlocks the pack, and it is saved at once
	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args) {
		if (args.purchasedProduct.definition.id == Pack_Weapons_ID) {
			GameObject.Find("GameGod").GetComponent<GameGod_Script>().Pack_Weapons_Bought = true;
			GameObject.Find("SaveLoad").GetComponent<SaveLoad_Script>().Save();
		}
		// Complete tells the store the product is delivered, so it is not sent again. Other
		// product ids also end here, unlocking nothing.
		return PurchaseProcessingResult.Complete;
	}//END OF METHOD

	public void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason) {
	}//END OF METHOD
}//END OF MY UNITY IAP
