// Stand-in of Unity IAP (the store), not the real service: every purchase fails (unpaid, PaymentDeclined)
// unless a test's own call sets UnityPurchasing.PayForTests.
using System.Collections.Generic;

namespace UnityEngine.Purchasing {

	public enum ProductType { Consumable, NonConsumable }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { ProductUnavailable, PaymentDeclined }
	public enum InitializationFailureReason { PurchasingUnavailable }

	public interface IPurchasingModule { }
	public interface IExtensionProvider { }

	public interface IStoreController {
		void InitiatePurchase (string productId);
	}

	public interface IStoreListener {
		void OnInitializeFailed (InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e);
		void OnPurchaseFailed (Product i, PurchaseFailureReason p);
		void OnInitialized (IStoreController controller, IExtensionProvider extensions);
	}

	public class ProductDefinition {
		public ProductDefinition (string id, ProductType type) { this.id = id; this.type = type; }
		public string id { get; private set; }
		public ProductType type { get; private set; }
	}

	public class Product {
		public Product (ProductDefinition definition) { this.definition = definition; }
		public ProductDefinition definition { get; private set; }
	}

	public class PurchaseEventArgs {
		public PurchaseEventArgs (Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
		public Product purchasedProduct { get; private set; }
	}

	public class StandardPurchasingModule : IPurchasingModule {
		static readonly StandardPurchasingModule instance = new StandardPurchasingModule ();
		public static StandardPurchasingModule Instance () { return instance; }
	}

	public class ConfigurationBuilder {
		internal readonly List<ProductDefinition> products = new List<ProductDefinition> ();

		/// <summary>
		/// The modules passed in are ignored and the builder starts empty; Unity IAP builds its
		/// stores from them.
		/// </summary>
		public static ConfigurationBuilder Instance (IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder (); }

		public ConfigurationBuilder AddProduct (string id, ProductType type) {
			products.Add (new ProductDefinition (id, type));
			return this;
		}
	}

	public static class UnityPurchasing {
		/// <summary>Test-only switch: while true, purchases are paid and processed. Nothing in the game sets it.</summary>
		public static bool PayForTests;

		/// <summary>Initialises at once: the listener gets OnInitialized before this returns.</summary>
		public static void Initialize (IStoreListener listener, ConfigurationBuilder builder) {
			var store = new StandInStore { listener = listener, products = new List<ProductDefinition> (builder.products) };
			listener.OnInitialized (store, store);
		}
	}

	class StandInStore : IStoreController, IExtensionProvider {
		internal IStoreListener listener;
		internal List<ProductDefinition> products;

		/// <summary>
		/// The result that ProcessPurchase returns is ignored here; Unity IAP keeps a Pending
		/// purchase and delivers it again.
		/// </summary>
		public void InitiatePurchase (string productId) {
			ProductDefinition definition = products.Find (d => d.id == productId);
			if (definition == null) listener.OnPurchaseFailed (new Product (new ProductDefinition (productId, ProductType.Consumable)), PurchaseFailureReason.ProductUnavailable);
			else if (UnityPurchasing.PayForTests) listener.ProcessPurchase (new PurchaseEventArgs (new Product (definition)));
			else listener.OnPurchaseFailed (new Product (definition), PurchaseFailureReason.PaymentDeclined);
		}
	}
}
