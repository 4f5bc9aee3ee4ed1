using System.Xml.Serialization;

/// <summary>
/// One product of the coin store, read from the "Store" text asset (ArrayOfStoreItem). Type is
/// one of StoreItemType's values; Quantity is the number of coins a consumable pack adds.
/// </summary>
public class StoreItem
{
	public string ProductId;
	public string Name;
	public string Title;
	public string SubTitle;
	public int Quantity;
	public string Type;
	public string _DefaultPrice;
	/// <summary>
	/// ISO currency code of _DefaultPrice, such as "USD".
	/// </summary>
	public string CurrencySymbol;

	/// <summary>
	/// Filled in when the billing service reports the product.
	/// </summary>
	[XmlIgnore]
	public GoogleSkuInfo GoogleSkuInfo;

	/// <summary>
	/// The sign shown for CurrencySymbol: "$" for "USD"; another code is shown as it is.
	/// </summary>
	[XmlIgnore]
	public string CurrencySymbolToString
	{
		get { return CurrencySymbol == "USD" ? "$" : CurrencySymbol; }
	}
}

public enum PurchaseStatus
{
	Success,
	Failure,
	Cancelled
}
