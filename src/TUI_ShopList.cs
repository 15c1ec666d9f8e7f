/*
 * Builds and runs the shop list screen. BuildUI loads Panel_ShopList from the lobby bundle, looks
 * up the tab sprites and labels, hooks up the buttons and adds an OUIShopListList whose Kind
 * decides what it lists. The two tab handlers swap sprites, colors and depths between the tabs and
 * set Kind to 5 or 2. After the build, Kind 8 starts a credit card query, while iPhone and Android
 * start an inventory query. Each callback passes its SKU list to the list component and hides the
 * loading indicator, and CloseUI drops the cached references before the base class closes the
 * screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Prime31;

public class TUI_ShopList : TUI_Base
{
	#region -- 變數/常數 -----------------------
	/// <summary>
	/// Root of the loaded panel. It is null until BuildUI gets it from the bundle, and null again
	/// after CloseUI.
	/// </summary>
	GameObject mPanel_ShopList;
	GameObject mItem_Product;
	
	UISprite mSP_ButtonCoin;
	UISprite mSP_ButtonProduct;
	UILabel mCoinLabel;
	UILabel mProductLabel;
	/// <summary>
	/// List component added at runtime under ProductContainer. Its Kind comes first from the open
	/// request and then from the tabs, and the query callbacks fill it with SKUs.
	/// </summary>
	OUIShopListList mShopList;
	eShopListKind mSelectKind;
	#endregion

    #region -- Functions -----------------------
	public TUI_ShopList(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
		mPanel_ShopList = null;
		mSP_ButtonCoin = null;
		mSP_ButtonProduct = null;
		mCoinLabel = null;
		mShopList = null;
		mItem_Product = null;
		mProductLabel=null;
	}
	//-------------------------------------------
	public override void CloseUI()
	{		
		mCoinLabel = null;
		mPanel_ShopList = null;
		mSP_ButtonCoin = null;
		mSP_ButtonProduct = null;
		mShopList = null;
		mItem_Product = null;
		mProductLabel=null;
		base.CloseUI();

	}
	//-------------------------------------------
	public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
	{
		mShell = vShell;

        // The generic value must be an rUI_Shop; for any other type, the cast through object
        // throws InvalidCastException.
        rUI_Shop vData = (rUI_Shop)(object)vValue;
        
        // The loading indicator is hidden again further down, whether or not the panel loads.
        mUIMgr.ShowLoading(mShell);
		//-----------------------------------
		TResObject vObject = new TResObject();

		yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());


		string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);

		// LoadBundle fills vObject.Obj. If it yields no GameObject, nothing is built and the else
		// branch only hides the loading indicator.
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_ShopList", vObject, true));
		mPanel_ShopList = vObject.Obj as GameObject;
		if (mPanel_ShopList != null)
		{
			AddToBone(mPanel_ShopList);
			//------------------------------
			mItem_Product = FindChild("Panel_ShopList/Item_Shop/Item").gameObject;
			mSP_ButtonCoin = FindChild("Panel_ShopList/SelectContainer/Button_Coin/background").GetComponent<UISprite>();
			mSP_ButtonProduct = FindChild("Panel_ShopList/SelectContainer/Button_Product/background").GetComponent<UISprite>();
			
			mCoinLabel = FindChild("Panel_ShopList/SelectContainer/Button_Coin/label").GetComponent<UILabel>();
			mProductLabel = FindChild("Panel_ShopList/SelectContainer/Button_Product/label").GetComponent<UILabel>();

			// The list component is added here rather than taken from the prefab. It is given the
			// two Item_Shop children as Item and Item2, and the request's ShopNum as Kind.
			mShopList = FindChild("Panel_ShopList/ProductContainer/Panel_Product").AddComponent<OUIShopListList>();
			mShopList.Item = mItem_Product;
            mShopList.Item2 = FindChild("Panel_ShopList/Item_Shop/Item1").gameObject;
            mShopList.Kind = vData.ShopNum;

            mCoinLabel.text = "購買金幣";
            mProductLabel.text = "產品包";

			// These starting colors are fixed values, while the tab handlers take theirs from
			// Const_Common.GetTabColor. The coin label starts white on black and the product label
			// black on white.
			Color myColor = Color.black;
			
			mCoinLabel.effectColor = myColor;
			
			mCoinLabel.color = Color.white;
			
			mProductLabel.effectColor = Color.white;
			
			mProductLabel.color = Color.black;
			
			OnUIClick("Panel_ShopList/Button_Exit", Button_Exit);
			OnUIClick("Panel_ShopList/SelectContainer/Button_Coin", Button_Coin);
			OnUIClick("Panel_ShopList/SelectContainer/Button_Product", Button_Product);

			OnUIClick("Panel_ShopList/VipContainer/Button_LevelUp", Button_VipInfo);

			SetEventMask(mPanel_ShopList);

			SetDepth(mShell);
			
			mUIMgr.HideLoading(mShell);
			//------------------------------
			
			vObject.Dispose();
            vObject = null;

            // Kind 8 starts a credit card query and returns at once, so the platform check and the
            // MasterID check below are not reached for it. The indicator stays up until
            // Finish_QueryCreditCard.
            if (mShopList.Kind == 8)
            {

                mUIMgr.ShowLoading(mShell);
                
                GameInfo.IABMgr.QueryCreditCard(Finish_QueryCreditCard);
                
                yield break;
                
            }

            // On iPhone and Android the indicator is shown again and stays up until
            // Finish_QueryInventory runs. On other platforms no query is made.
            if ((Application.platform == RuntimePlatform.IPhonePlayer) ||
				(Application.platform == RuntimePlatform.Android))
			{
				
				mUIMgr.ShowLoading(mShell);
				
				GameInfo.IABMgr.QueryInventory(Finish_QueryInventory);

			}



            // A positive MasterID shows an error box and closes this screen right after it is
            // built.
            if (GameInfo.RoleMgr.OD.MasterID > 0)
            {
                GameInfo.RoleMgr.ShowKeeperErrorMsgBox();
                GameInfo.UIMgr.CloseUI(eUI.ShopList);
                yield break;
            }

		}
		else
		{
			mUIMgr.HideLoading(mShell);
		}
	}
	
	//------------------------------------------
	private void Button_Coin(object vObject)
	{
		// The coin tab gets sprite 1A, Click colors and depth 4, so it draws over the product tab
		// at depth 3, and the list switches to Kind 5.
		mSelectKind = eShopListKind.Coin;
		
		// Each sprite name is compared first, so a repeated click leaves a sprite that is already
		// set untouched.
		if (mSP_ButtonCoin.spriteName != "1A")
		{
			mSP_ButtonCoin.spriteName = "1A";
		}
		
		if (mSP_ButtonProduct.spriteName != "2B")
		{
			mSP_ButtonProduct.spriteName = "2B";
		}
		
		mCoinLabel.text = "購買金幣";

        mProductLabel.text = "產品包";
		
		mCoinLabel.effectColor = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.EffectColor);
		mCoinLabel.color = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.FontColor);
		
		mProductLabel.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
		mProductLabel.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
		
		mSP_ButtonCoin.depth = 4;
		mSP_ButtonProduct.depth = 3;
		
        mShopList.Kind = 5;
	}
	
	//------------------------------------------
	private void Button_Product(object vObject)
	{
		// Mirror of Button_Coin: the product tab takes 2A, Click colors and depth 4, the coin tab
		// takes 1B and depth 3, and the list switches to Kind 2.
		mSelectKind = eShopListKind.Product;
		
		if (mSP_ButtonProduct.spriteName != "2A")
		{
			mSP_ButtonProduct.spriteName = "2A";
		}
		
		if (mSP_ButtonCoin.spriteName != "1B")
		{
			mSP_ButtonCoin.spriteName = "1B";
		}
		
		mCoinLabel.text = "購買金幣";

        mProductLabel.text = "產品包";
		
		mCoinLabel.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
		mProductLabel.effectColor = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.EffectColor);
		
		mCoinLabel.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
		mProductLabel.color = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.FontColor);

		mSP_ButtonCoin.depth = 3;
		mSP_ButtonProduct.depth = 4;

        mShopList.Kind = 2;
	}
	
	//------------------------------------------
	private void Button_Exit(object vObject)
	{
		GameInfo.UIMgr.CloseUI(eUI.ShopList);
	}
	/// <summary>
	/// Handles the inventory query started in BuildUI. A null sku list leaves the list unchanged
	/// but still hides the indicator.
	/// </summary>
	public void Finish_QueryInventory(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		// The screen may have closed while the query ran; then only the loading indicator is left.
		if (mShell == null)
		{
			GameInfo.UIMgr.HideUI("UI_Loading");
			return;
		}
		
		if (skus != null)
		{
			
			mShopList.SetSkus(skus);
			
		}
		
		mUIMgr.HideLoading(mShell);
		
	}

    /// <summary>
    /// Handles the Kind 8 query the same way, passing the billing detail list to SetMyCardSkus.
    /// </summary>
    public void Finish_QueryCreditCard(List<rMyCardBillingDetail> skus)
    {

        if (skus != null)
        {

            mShopList.SetMyCardSkus(skus);

        }

        mUIMgr.HideLoading(mShell);

    }
	#endregion
    /// <summary>
    /// Opens the VIP detail screen without closing this one.
    /// </summary>
    private void Button_VipInfo(object vObject)
    {

        GameInfo.UIMgr.OpenUI(eUI.VIPDetail, eInfoDetail.VIPDetail);

    }
}
