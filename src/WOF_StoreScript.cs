/*
 * Builds the in-app store list from Store.Items and sizes the dialog around it, then turns row
 * taps into purchases and applies what was bought to Settings. InitStoreList clones a row template
 * for each item, fills its labels, encodes the product id into the row name and hooks up
 * rowTapped; it then grows the background to fit the rows and pins the close button and flag to
 * its top corners. rowTapped reads the id back from the name, checks connectivity and starts the
 * purchase, remembering the item so OnInAppPurchaseDone can grant its contents. Escape and the
 * close button both deactivate the store.
 */
using UnityEngine;
using System;

public class WOF_StoreScript : MonoBehaviour {

	public GameObject			m_StoreItemList;
	public GameObject			m_StoreItemRow;
	public GameObject			m_ClosedButton;
	public GameObject			m_Store_BG;
	public GameObject			m_Shop_Flag;
	
	  /// <summary>
	  /// Scratch references for the row being built; they are overwritten on every loop pass.
	  /// </summary>
	  private Transform			Tr_Row;
	  private Transform			Tr_PriceLabel;
	  private Transform			Tr_TitleLabel;
	  private Transform			Tr_SubTitleLabel;
	  private Transform			Tr_LineSeparator;
	
	 private  StoreItem currStoreItem;

	
	#region MonoBehaviour

	 private void Start ()
	{
		UIEventListener.Get( m_ClosedButton ).onClick += ClosedButtonTapped;
		InitStoreList();
	}

	private  void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			ClosedButtonTapped(null);
		}
	}
	
	private  void InitStoreList ()
	{
		// The dialog height starts as the two 50-unit paddings and gains 150 for each row.
		float topPadding = 50.0f;
		float bottomPadding = topPadding;
		float rowHeight = 150.0f;
		float dialogHeight = topPadding + bottomPadding;
		int countItem = 0;
		
		// Tells whether the list holds a RemoveAds item, which gets no row, so that the last
		// visible row can be found.
		bool isRemoveAds = Store.Items.Exists( i => i.Name.Equals( "RemoveAds" ) );
		
		foreach( StoreItem item in Store.Items )
		{
			// The loop stops at the first RemoveAds item, so no item after it gets a row.
			if(item.Name.Equals( "RemoveAds" )) 
			{
				isRemoveAds = true;
				break;
			};

			Transform row = Instantiate( m_StoreItemRow.transform )as Transform;
			row.transform.parent = m_StoreItemList.transform;
			row.localPosition = new Vector3( 0, 0, 0 );
			row.localScale = Vector3.one;
			
			Tr_Row = row.FindChild("Row");
			
			// An unlimited pack that is already owned shows a tick instead of its price and
			// background.
			if(Settings.get().isUnlimited && item.ProductId.Equals( Constants.IN_APP_UNLIMITED_PACK_ID ))
			{
				Tr_Row.FindChild("PriceButton").FindChild("Tick_Mark").gameObject.SetActive(true);
				Tr_Row.FindChild("PriceButton").FindChild("PriceLabel").gameObject.SetActive(false);
				Tr_Row.FindChild("PriceButton").FindChild("Background").gameObject.SetActive(false);
				Tr_PriceLabel = Tr_Row.FindChild("PriceButton").FindChild("PriceLabel");
			}
			else
			{
				Tr_PriceLabel = Tr_Row.FindChild("PriceButton").FindChild("PriceLabel");
			}

			Tr_TitleLabel 	= Tr_Row.FindChild("QuantityButton").FindChild("TitleLabel");
			Tr_SubTitleLabel = Tr_Row.FindChild("QuantityButton").FindChild("SubTitleLabel");
			Tr_LineSeparator = row.FindChild("LineSeparator");
			Util.Log("[ item.CurrencySymbol ] "+item.CurrencySymbol);
			Util.Log("[ item.CurrencySymbolToString ] "+item.CurrencySymbolToString);

			// The label shows the default price with a dollar sign, whatever currency symbol is
			// logged above.
			Tr_PriceLabel.GetComponent<UILabel>().text = " $ "+item._DefaultPrice;
			
			Tr_TitleLabel.GetComponent<UILabel>().text = ""+item.Title;
			Tr_SubTitleLabel.GetComponent<UILabel>().text = ""+item.SubTitle;
			// The row name is index_productId; rowTapped reads the id back from it, so an id must
			// not contain an underscore.
			row.name = ""+countItem+"_"+item.ProductId;

			UIEventListener.Get( row.gameObject ).onClick += rowTapped;

			// Hides the separator under the last row: with 4 items of which one is RemoveAds, the
			// row at index 2 is the last.
			if( countItem == ( Store.Items.Count - (isRemoveAds ? 1 : 0 ) )-1)
			{
				Tr_LineSeparator.gameObject.SetActive(false);
			}
			countItem++;
		}

		 m_StoreItemList.GetComponent<UITable>().repositionNow = true;
		 dialogHeight += countItem * rowHeight;
		// Moves the table up by half a row height for each row beyond the first, so 3 rows shift
		// it by 150.
		m_StoreItemList.transform.localPosition = new Vector3( m_StoreItemList.transform.localPosition.x, m_StoreItemList.transform.localPosition.y+(countItem-1)*(rowHeight*0.500f), m_StoreItemList.transform.localPosition.z );
		
		// Background height = 100 + 150 per row, for example 550 for 3 rows.
		m_Store_BG.transform.localScale = new Vector3( m_Store_BG.transform.localScale.x,dialogHeight, m_Store_BG.transform.localScale.z );
		
		 m_ClosedButton.transform.localPosition = new Vector3(m_Store_BG.transform.localScale.x*0.5f - m_ClosedButton.transform.localScale.x*0.7f , m_Store_BG.transform.localScale.y*0.5f - m_ClosedButton.transform.localScale.y*0.6f , m_ClosedButton.transform.localPosition.z);
		
		m_Shop_Flag.transform.localPosition = new Vector3(-m_Store_BG.transform.localScale.x*0.5f + m_Shop_Flag.transform.localScale.x*1.0f , m_Store_BG.transform.localScale.y*0.5f - m_Shop_Flag.transform.localScale.y*0.5f , m_Shop_Flag.transform.localPosition.z);
	}
	
	
	private  void rowTapped( GameObject go )
	{
		Util.Log(" rowTapped : rowTapped ");
		string[] splitArray = go.name.Split(char.Parse("_"));
		Util.Log(""+splitArray[1]);
		string productId = splitArray[1];
	
		// Tapping an unlimited pack that is already owned does nothing.
		if(Settings.get().isUnlimited && productId.Equals( Constants.IN_APP_UNLIMITED_PACK_ID )) return;
		
		currStoreItem = null;
		if( Application.internetReachability == NetworkReachability.NotReachable )
		{
			Etcetera.ShowAlert("Alert","Your internet connection is not available","OK");
			return;
		}
		
		if(!InAppPurchaseManager.Instance.isBillingSupported)
		{
			Etcetera.ShowAlert("Alert","Billing Not Supported.","OK");
		}

		// The item is kept in a field because the purchase callback carries only a status.
		currStoreItem = Store.GetStoreItemByIdentifier( productId);

		Store.Purchase(currStoreItem , OnInAppPurchaseDone);
		
	}
	private  void OnInAppPurchaseDone( PurchaseStatus status )
	{
		Util.Log(" OnInAppPurchaseDone : store script "+PurchaseStatus.Success);
		Etcetera.HideProgressDialog();
		CancelInvoke("++++++++ OnInAppPurchaseDone +++++++++ handleTimeOut");
		
		if( status == PurchaseStatus.Success)
		{
			
			// A small pack grants hints; a mega pack grants hints and removes ads; an unlimited
			// pack sets both flags and closes the store. A failure shows nothing, and only a
			// cancel shows an alert.
			if(currStoreItem.ProductId.Equals( Constants.IN_APP_SMALL_PACK_ID ))
			{
				Settings.get().numCoinHints += currStoreItem.Quantity;
			}
			else if(currStoreItem.ProductId.Equals( Constants.IN_APP_MEGA_PACK_ID ))
			{
				Settings.get().numCoinHints += currStoreItem.Quantity;
				Settings.get().isRemoveAds = true;
			}
			else if(currStoreItem.ProductId.Equals( Constants.IN_APP_UNLIMITED_PACK_ID ))
			{
				Settings.get().isUnlimited = true;
				Settings.get().isRemoveAds = true;
				ClosedButtonTapped(null);
			}
		} 
		else if( status == PurchaseStatus.Failure )
		{

		}
		else if(status == PurchaseStatus.Cancelled)
		{
			Etcetera.ShowAlert("Purchase Failed", "Please try again after some time.", "Ok",null, (action)=>{});
		}
	}

	private  void ClosedButtonTapped( GameObject go )
	{
		gameObject.SetActive(false);
	}
	#endregion
}
