/*
 * Holds the outcome of one load or web request: an error flag, text, raw bytes, a WWW and Unity
 * objects, each read and written through plain properties. Clear and Dispose return it to the
 * empty state, so one holder can be reused or released.
 */
using System;
using UnityEngine;

public class TResObject: System.IDisposable
{
	// 建構
	public TResObject()
	{
		mIsErr				= false;
		mObject			= null;
		mObjects		= null;
		mBundle  	= null;
		mData 			= null;
		mText				= string.Empty;
	}

	// 內容
	bool                 mIsErr;
	UnityEngine.Object   mObject;
	UnityEngine.Object[] mObjects;
	WWW  		         mBundle;
	byte[]               mData;
	string               mText				= string.Empty;

	// 屬性
	// 錯誤
	public bool IsErr
	{ get { return mIsErr; } set { mIsErr = value; } }

	// 物件
	public UnityEngine.Object Obj
	{ get { return mObject; } set { mObject = value; } }

	// 物件陣列
	public UnityEngine.Object[] Objs
	{ get { return mObjects; } set { mObjects = value; } }

	// 存放
	public WWW Bundle
	{ get { return mBundle; } set { mBundle = value; } }

	// 資料
	public byte[] Data
	{ get { return mData; } set { mData = value; } }

	// 文字
	public string Text
	{ get { return mText; } set { mText = value; } }

	// 名稱
	public string Name
	{ get { return mObject.name; } set { mObject.name = value; } }
    
 	// 淨空
	public void Clear()
	{
		mIsErr				= false;
		mObject			= null;
		mObjects		= null; 
		mBundle  	= null; 
		mData 			= null;
		mText				= string.Empty; 
	}
    
    // 釋放
    public void Dispose()
    {
		// Dispose does only what Clear does; it does not itself dispose the WWW held in Bundle.
		Clear();
    }
	
}
