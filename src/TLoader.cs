/*
 * Turns a byte buffer holding a JSON array into a string-keyed table of T records.
 * LoadJson(byte[]) runs the bytes through Tools.XOR, reads them as UTF-8 and passes the text to
 * the private overload. That overload deserializes the same text twice: once as T[] for the
 * records and once as JsonData[] to read each entry's ID. Records are paired with IDs by array
 * position and added to mDataList. The lookup methods then read that table by key, by value or by
 * enumeration position.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using LitJson;

/// <summary>
/// Json項目載入
/// </summary>
public class TLoader<T>
{
	#region Var

	//表單
	private Dictionary<string, T> mDataList = new Dictionary<string, T>();

	#endregion

	#region Property

	public Dictionary<string, T> DataList
	{
		get { return mDataList; }
		set { mDataList = value; }
	}

	public int Count
	{
		get { return mDataList.Count; }
	}

	#endregion

	#region Control

	public void LoadJson(byte[] vByteArray)
	{
		vByteArray = Tools.XOR(vByteArray, 0);
		using (MemoryStream vMemory = new MemoryStream(vByteArray))
		using (StreamReader vReader = new StreamReader(vMemory, Encoding.UTF8))
		{
			GameInfo.DebugMsg("Load File: " + typeof(T));
			string vStr = vReader.ReadToEnd();
			// An empty array "[]" returns before parsing and leaves the table as it was; Trim lets
			// surrounding whitespace still match.
			if (vStr.Trim() == "[]")
				return; //空檔不實作
			LoadJson(vStr);
		}
	}

	/// <summary>
	/// 從Json檔轉換成資料
	/// </summary>
	private void LoadJson(string vJsonStr)
	{
		//單純的列表
		T[] vItems = Tools.DeserializeObject<T[]>(vJsonStr);

		//有ID的列表
		JsonData[] vJson = Tools.DeserializeObject<JsonData[]>(vJsonStr);

		//確認ID欄位
		try
		{
			// Only the first entry is checked for an ID, and an empty ID stops loading; because
			// the loop below uses Add, a repeated ID throws.
			string vSet = vJson[0]["ID"].ToString();
			if (vSet == null || vSet == string.Empty)
			{
				GameInfo.DebugMsg("Type Error, No ID Field");
				return;
			}
		}
		catch
		{
			GameInfo.DebugMsg("Type Error, No ID Field");
		}

		//將表格資料存入List內
		for (int i = 0; i < vItems.Length; i++)
			mDataList.Add(vJson[i]["ID"].ToString(), vItems[i]);

		vItems = null;
		vJson = null;
	}

	#endregion

	#region Method

	/// <summary>
	/// 確認KEY值是否存在
	/// </summary>
	public bool IsExist(int vKey)
	{
		// The int becomes its decimal text, so key 7 matches "7" but not "07".
		return IsExist(vKey.ToString());
	}

	public bool IsExist(string vKey)
	{
		if (mDataList.ContainsKey(vKey))
			return true;
		return false;
	}

	/// <summary>
	/// 取得資料數量
	/// </summary>
	public int GetCount()
	{
		return mDataList.Count;
	}

	/// <summary>
	/// 取得指定資料(Key=int)
	/// </summary>
	public T GetDataByKey(int vKey)
	{
		return GetDataByKey(vKey.ToString());
	}

	/// <summary>
	/// 取得指定資料(Key=string)
	/// </summary>
	public T GetDataByKey(string vKey)
	{
		bool vExists = false;
		T vData = default(T);
		// A missing key gives default(T), which is null when T is a reference type.
		vExists = mDataList.TryGetValue(vKey, out vData);
		if (vExists)
			return vData;
		else
			return default(T);
	}

	/// <summary>
	/// 取得Key值
	/// </summary>
	public string GetKeyByData(T vData)
	{
		bool vExists = false;
		string vKey = string.Empty;
		vExists = mDataList.TryGetKey(vData, out vKey);
		if (vExists)
			return vKey;
		return string.Empty;
	}

	/// <summary>
	/// 取得指定資料(Index=int)
	/// </summary>
	public T GetDataByIndex(int vIndex)
	{
		int vIdx = 0;
		// Walks the entries counting positions, so the cost grows with the index; positions follow
		// the dictionary's enumeration order, and an index past the end returns default(T).
		foreach (KeyValuePair<string, T> k in mDataList)
		{
			if (vIdx == vIndex)
				return k.Value;
			vIdx++;
		}
		return default(T);
	}

	/// <summary>
	/// 清除資源
	/// </summary>
	public virtual void Clear()
	{
		mDataList.Clear();
	}

	/// <summary>
	/// 釋放資源
	/// </summary>
	public virtual void Free()
	{
		mDataList.Clear();
		// After Free the table is null, so Count and the lookups cannot be used until DataList is
		// assigned again.
		mDataList = null;
	}

	#endregion
}
