/*
 * Holds two sets of user, password, IP, HTTP host and version strings in a serialized asset that
 * is loaded lazily through Instance. Each property setter acts only when the value actually
 * changes. Changing the user, HTTP or version of a set writes that set's user, HTTP and version as
 * JSON to a text file under the streaming assets path, with one file per set. Password and IP
 * changes update only the asset field.
 */
using UnityEngine;
public class Setting : ScriptableObject
{
	static Setting mInstance;
	[SerializeField]string mUser = "Server01";
	[SerializeField]string mPassword = "<ftp-password>";
	[SerializeField]string mIP = "192.168.41.91";
	[SerializeField] string mHTTP = "192.168.41.91";
	[SerializeField] string mVer = "1.0";
	[SerializeField] string mUser2 = "Server01";
	[SerializeField] string mPassword2 = "<ftp-password>";
	[SerializeField] string mIP2 = "192.168.41.91";
	[SerializeField] string mHTTP2 = "192.168.41.91";
	[SerializeField] string mVer2 = "1.0";
	/// <summary>
	/// On first use this loads the FTPSetting resource, or creates a fresh in-memory instance if
	/// that resource is missing, and caches the result in mInstance.
	/// </summary>
	static Setting Instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = Resources.Load("FTPSetting") as Setting;

				if (mInstance == null)
				{
					mInstance = CreateInstance<Setting>();
				}
			}
			return mInstance;
		}
	}
	public string User
	{
		get { return mUser; }
		set
		{
			// Comparing first skips the file write when the same value is assigned again.
			if (mUser != value)
			{
				mUser = value;
				// The record is rebuilt from all three fields, so the file always holds the
				// current User, HTTP and Ver together.
				Save_Info(new rHTTPInfo(mUser, mHTTP, mVer));
				DirtyEditor();
			}
		}
	}

	public string PWD
	{
		get { return mPassword; }
		set
		{
			if (mPassword != value)
			{
				mPassword = value;
				DirtyEditor();
			}
		}
	}

	public string IP
	{
		get { return mIP; }
		set
		{
			if (mIP != value)
			{
				mIP = value;
				DirtyEditor();
			}
		}
	}

	public string HTTP
	{
		get { return mHTTP; }
		set
		{
			if (mHTTP != value)
			{
				mHTTP = value;
				Save_Info(new rHTTPInfo(mUser, mHTTP, mVer));
				DirtyEditor();
			}
		}
	}

	public string Ver
	{
		get { return mVer; }
		set
		{
			if (mVer != value)
			{
				mVer = value;
				Save_Info(new rHTTPInfo(mUser, mHTTP, mVer));
				DirtyEditor();
			}
		}
	}
	public string User2
	{
		get { return mUser2; }
		set
		{
			if (mUser2 != value)
			{
				mUser2 = value;
				// The second set goes through Save_Info2 to its own file.
				Save_Info2(new rHTTPInfo(mUser2, mHTTP2, mVer2));
				DirtyEditor();
			}
		}
	}

	public string PWD2
	{
		get { return mPassword2; }
		set
		{
			if (mPassword2 != value)
			{
				mPassword2 = value;
				DirtyEditor();
			}
		}
	}

	public string IP2
	{
		get { return mIP2; }
		set
		{
			if (mIP2 != value)
			{
				mIP2 = value;
				DirtyEditor();
			}
		}
	}

	public string HTTP2
	{
		get { return mHTTP2; }
		set
		{
			if (mHTTP2 != value)
			{
				mHTTP2 = value;
				Save_Info2(new rHTTPInfo(mUser2, mHTTP2, mVer2));
				DirtyEditor();
			}
		}
	}

	public string Ver2
	{
		get { return mVer2; }
		set
		{
			if (mVer2 != value)
			{
				mVer2 = value;
				Save_Info2(new rHTTPInfo(mUser2, mHTTP2, mVer2));
				DirtyEditor();
			}
		}
	}

	static void DirtyEditor()
	{

	}

	/// <summary>
	/// Serializes the record with LitJson, encodes it as UTF-8 and passes the bytes to Tools.Save
	/// as HTTP.txt in the streaming assets folder.
	/// </summary>
	static void Save_Info(rHTTPInfo vHTTP)
	{
		string _path = Application.streamingAssetsPath + "/";
		string _infoFile = "HTTP.txt";
		string _json = LitJson.JsonMapper.ToJson(vHTTP);
		Tools.Save(_path, _infoFile, System.Text.Encoding.UTF8.GetBytes(_json), 0);
	}

	/// <summary>
	/// Works like Save_Info but writes HTTPR.txt, so saving one set never replaces the other set's
	/// file.
	/// </summary>
	static void Save_Info2(rHTTPInfo vHTTP)
	{
		string _path = Application.streamingAssetsPath + "/";
		string _infoFile = "HTTPR.txt";
		string _json = LitJson.JsonMapper.ToJson(vHTTP);
		Tools.Save(_path, _infoFile, System.Text.Encoding.UTF8.GetBytes(_json), 0);
	}
}
