/*
 * Declares the delegate types that carry callbacks for UI events, results, friends, coroutines,
 * models, textures, screenshots and store queries, each fixing only a signature. EVT_SetTex3 gives
 * its index a default of 0, so a call through it may pass just the texture, and EVT_Show takes one
 * int and four click handlers.
 */
using System.Collections.Generic;
using UnityEngine;
using Prime31;

public delegate void OnUIClickEvent(object vObject);
public delegate void OnUIEvenPressEvent(object vObject);
public delegate bool OnUIPressCheckEvent();
public delegate void OnUIPressShowEvent(int vValue);
public delegate void OnUIPressHideEvent(int vValue);
public delegate void OnUISlideEvent(bool vIsLeft);
public delegate void EVT_Result(object vObject);
public delegate void EVT_Friend(rFriendPacket vPacket);
public delegate void EVT_Coroutine(bool vManual);
public delegate void EVT_SetModel(GameObject vModel);
public delegate void EVT_SetTex1(Texture vTex);
public delegate void EVT_SetTex2(int vIndex, Texture vTex);
public delegate void EVT_SetTex3(Texture vTex, int vIndex = 0);
public delegate void EVT_ScreenShot(Texture2D vTex);
public delegate void EVT_Update();
public delegate void EVT_Moving();
public delegate void EVT_Show(int vValue1, OnUIClickEvent vEvent1, OnUIClickEvent vEvent2, OnUIClickEvent vEvent3, OnUIClickEvent vEvent4);
public delegate void QueryDelegate(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus);
public delegate void QueryMyCardDelegate(List<rMyCardBillingDetail> purchases);
