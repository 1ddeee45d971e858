/*
 * Shared static state and helpers for a client that saves player data in PlayerPrefs as JSON and
 * talks to a game server with HTTP form posts. LoadInfo reads the saved strings, parses them with
 * LitJson and turns them into nested UnityScript arrays through ProcessJsonToArray. SaveInfo
 * serialises those arrays back, writing them under fixed keys plus one per-server, per-user key
 * built by GetLocalName. RequestServer is a coroutine that builds a command with
 * @base.ParseToNetCmdArr and posts it with credentials and an info payload. It leaves the parsed
 * reply in ServerNetData, ServerDataGameArr and ServerDataInfoArr and the outcome code in
 * LastError. SetInitTime and GetServerNow keep an offset from the local clock to the server clock.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using UnityScript.Lang;

[System.Serializable]
public class core : MonoBehaviour {

	[System.NonSerialized]
	public static bool UseUIForceInit = false;

	[System.NonSerialized]
	public static int UseUIMode = 0;

	[System.NonSerialized]
	public static string ServerStartTime = string.Empty;

	[System.NonSerialized]
	public static System.DateTime ServerStartDateTime;

	[System.NonSerialized]
	public static System.TimeSpan DiffTimeSpan;

	[System.NonSerialized]
	public static GameLoginMode LoginMode = 0;

	[System.NonSerialized]
	public static string Username = string.Empty;

	[System.NonSerialized]
	public static string Password = string.Empty;

	[System.NonSerialized]
	public static bool PrintInfo = false;

	/// <summary>
	/// Parsed form of ServerIDList; SaveInfo serialises it back into ServerIDList whenever it is
	/// non-null.
	/// </summary>
	[System.NonSerialized]
	public static UnityScript.Lang.Array ServerIDArr;

	[System.NonSerialized]
	public static string ServerIDList = string.Empty;

	[System.NonSerialized]
	public static string InnerName = string.Empty;

	/// <summary>
	/// Outcome of the last RequestServer call: 0 while running, 1 when no command could be built, 2
	/// on a network error, 3 when the reply is not a JSON array, 4 when the server returns a
	/// negative result, and -1 on success.
	/// </summary>
	[System.NonSerialized]
	public static int LastError = -1;

	/// <summary>
	/// Set to 1 when RequestServer returns at once because ServerOnRequest was already true;
	/// otherwise reset to 0 at the start of each call.
	/// </summary>
	[System.NonSerialized]
	public static int LastStatError = 0;

	/// <summary>
	/// When true, LoadInfo keeps the Username, Password and ServerIDList already in memory instead
	/// of reading them from PlayerPrefs.
	/// </summary>
	[System.NonSerialized]
	public static bool Preset = false;

	[System.NonSerialized]
	public static string LocalDataStr = string.Empty;

	[System.NonSerialized]
	public static string UserDataStr = string.Empty;

	/// <summary>
	/// Saved under the key from GetLocalName, so each server and account pair has its own saved
	/// copy.
	/// </summary>
	[System.NonSerialized]
	public static string UserServerDataStr = string.Empty;

	[System.NonSerialized]
	public static UnityScript.Lang.Array LocalDataArr;

	[System.NonSerialized]
	public static UnityScript.Lang.Array UserDataArr;

	[System.NonSerialized]
	public static UnityScript.Lang.Array UserServerDataArr;

	[System.NonSerialized]
	public static string ServerURL = string.Empty;

	[System.NonSerialized]
	public static string ServerStatInfo = string.Empty;

	/// <summary>
	/// Checked at the start of RequestServer, which sets it to false on each of its return paths
	/// after that check.
	/// </summary>
	[System.NonSerialized]
	public static bool ServerOnRequest = false;

	[System.NonSerialized]
	public static UnityScript.Lang.Array ServerNetData;

	[System.NonSerialized]
	public static UnityScript.Lang.Array ServerDataInfoArr;

	[System.NonSerialized]
	public static UnityScript.Lang.Array ServerDataGameArr;

    [System.NonSerialized]
    public static string ServerName = "Test";

    /// <summary>
    /// When true, the password is hashed with GameTool.Md5Sum before sending; the stored Password
    /// stays as entered.
    /// </summary>
    [System.NonSerialized]
	public static bool UseMd5Pass = true;

	/// <summary>
	/// When the saved base data exists, this forces both values in the default info payload to -1.
	/// </summary>
	[System.NonSerialized]
	public static bool UseAllPass = false;

	[System.NonSerialized]
	public static int ServerID;

//---

	public static void CreateUserServerData()
	{
		// Creates two empty slots so that indices 0 and 1, reached through the UserServerDataEnum
		// cast, are valid.
		UserServerDataArr = new UnityScript.Lang.Array();
		UserServerDataArr.Add(new UnityScript.Lang.Array());
		UserServerDataArr.Add(new UnityScript.Lang.Array());
	}

	public static UnityScript.Lang.Array GetUserServerData(UserServerDataEnum type)
	{
		// Rebuilds the container lazily when it is missing or has fewer than two slots, which
		// discards any shorter array that LoadInfo parsed.
		if (UserServerDataArr == null || UserServerDataArr.length < 2)CreateUserServerData();
		return UserServerDataArr[(int)type] as UnityScript.Lang.Array;
	}

	public static void SetUserServerData(UserServerDataEnum type, UnityScript.Lang.Array arr)
	{
		if (UserServerDataArr == null || UserServerDataArr.length < 2)CreateUserServerData();
		UserServerDataArr[(int)type] = arr;
	}

//---

	public static string GetLocalName()
	{
		// For example, ServerName "Test", ServerID 3, an empty InnerName and Username "bob" give
		// "Test_SERVER_3_bob"; a non-empty InnerName replaces the username.
		string name = ServerName + "_SERVER_" + ServerID;
		
		if (InnerName == string.Empty)
		{
			name = name + "_" + Username;
		}
		else
		{
			name = name + "_" + InnerName;
		}

		return name;
	}

	/// <summary>
	/// An array that is null leaves its string unchanged, so the last loaded or saved text is
	/// written again. PlayerPrefs.Save then flushes every key to disk.
	/// </summary>
	public static void SaveInfo()
	{
		if (LocalDataArr != null)LocalDataStr = LitJson.JsonMapper.ToJson(LocalDataArr);
		if (UserDataArr != null)UserDataStr = LitJson.JsonMapper.ToJson(UserDataArr);
		if (UserServerDataArr != null)UserServerDataStr = LitJson.JsonMapper.ToJson(UserServerDataArr);
		if (ServerIDArr != null)ServerIDList = LitJson.JsonMapper.ToJson(ServerIDArr);

		PlayerPrefs.SetString("LocalData", LocalDataStr);
		PlayerPrefs.SetString("UserData", UserDataStr);

		PlayerPrefs.SetString("PlayName", Username);
		PlayerPrefs.SetString("Password", Password);

		PlayerPrefs.SetString("ServerIDList", ServerIDList);

		// The key depends on ServerID and the account names at call time, so these must already
		// describe the current account.
		string name = GetLocalName();
		PlayerPrefs.SetString(name, UserServerDataStr);

		PlayerPrefs.Save();
	}

	/// <summary>
	/// A parse failure or a non-array result leaves the matching array null; the error is printed
	/// only when PrintInfo is set.
	/// </summary>
	public static void LoadInfo()
	{
		LocalDataStr = PlayerPrefs.GetString("LocalData", string.Empty);
		UserDataStr = PlayerPrefs.GetString("UserData", string.Empty);

		if (Preset == false)
		{
			Username = PlayerPrefs.GetString("PlayName", string.Empty);
			Password = PlayerPrefs.GetString("Password", string.Empty);
			ServerIDList = PlayerPrefs.GetString("ServerIDList", string.Empty);
			// Cleared only when not preset. With Preset set, a caller-supplied array survives
			// unless ServerIDList parses and replaces it.
			ServerIDArr = null;
		}

		LocalDataArr = null;
		UserDataArr = null;

		LitJson.JsonData jdata = null;

		if (LocalDataStr != string.Empty)
		{
			try {
				jdata = LitJson.JsonMapper.ToObject(LocalDataStr);
			} catch (System.Exception) {
				if (PrintInfo)print ("local json error");
			}
			if (jdata != null && jdata.IsArray)
			{
				LocalDataArr = ProcessJsonToArray(jdata);
			}
		}

		jdata = null;
		if (ServerIDList != string.Empty)
		{
			try {
				jdata = LitJson.JsonMapper.ToObject(ServerIDList);
			} catch (System.Exception) {
				if (PrintInfo)print ("local server json error");
			}
			if (jdata != null && jdata.IsArray)
			{
				ServerIDArr = ProcessJsonToArray(jdata);
			}
		}

		jdata = null;
		if (UserDataStr != string.Empty)
		{
			try {
				jdata = LitJson.JsonMapper.ToObject(UserDataStr);
			} catch (System.Exception) {
				if (PrintInfo)print ("user json error");
			}
			if (jdata != null && jdata.IsArray)
			{
				UserDataArr = ProcessJsonToArray(jdata);
			}
		}

//--
		
		UserServerDataArr = null;

		// With no Username, UserServerDataStr keeps its previous value. A user with no saved key
		// gets the default "[]", which parses to an empty array.
		if (Username != string.Empty)
		{
			string name = GetLocalName();
			UserServerDataStr = PlayerPrefs.GetString(name, "[]");
		}

		jdata = null;
		if (UserServerDataStr != string.Empty)
		{
			try {
				jdata = LitJson.JsonMapper.ToObject(UserServerDataStr);
			} catch (System.Exception) {
				if (PrintInfo)print ("user local save json error");
			}
			if (jdata != null && jdata.IsArray)
			{
				UserServerDataArr = ProcessJsonToArray(jdata);
			}
		}
	}
	
	/// <summary>
	/// Callers must run this as a coroutine and read LastError and the static result fields after
	/// it finishes, because nothing is returned.
	/// </summary>
	public static IEnumerator RequestServer(string method, UnityScript.Lang.Array paramArr, UnityScript.Lang.Array infoArr)
	{
		LastStatError = 0;
		if (ServerOnRequest)
		{
			LastStatError = 1;
			yield break;
		}

		LastError = 0;

		UnityScript.Lang.Array cmdArr = @base.ParseToNetCmdArr(method,paramArr);

		if (cmdArr == null)
		{
			LastError = 1;
			ServerOnRequest = false;
			yield break;
		}
		
		string cmdStr = LitJson.JsonMapper.ToJson(cmdArr);

		if (PrintInfo)print("cmd : " + cmdStr);

		ServerStatInfo = "cmd : " + cmdStr;

		// With no info supplied, the payload becomes [hp, start] from the saved base data, or [-1,
		// -1] when that data is missing.
		if (infoArr == null)
		{
			infoArr = new UnityScript.Lang.Array();

			UnityScript.Lang.Array userServerArr = (UnityScript.Lang.Array)GetUserServerData(UserServerDataEnum.USERSERVER_DATA_BASE);

			if (userServerArr == null || userServerArr.length < 2)
			{
				infoArr[0] = -1;
				infoArr[1] = -1;
			}
			else
			{
				string lastSaveTime = (string)userServerArr[0];
				int hp = (int)userServerArr[1];
				int start = (int)userServerArr[2];
				// Example: a saved start of 200 and a last save three hours ago give 200 + 100 * 3
				// = 500. DateTime.Parse throws if the saved time string is not a valid date.
				if (hp >= 0 && start >= 0)
				{
					System.DateTime lastTime = System.DateTime.Parse(lastSaveTime);
					System.DateTime nowTime = System.DateTime.Now;
					System.TimeSpan diffTime = nowTime.Subtract(lastTime);
					float diffHour = (float)diffTime.TotalHours;
					start = (int)(start + 100 * diffHour);
				}
				if (UseAllPass)
				{
					hp = -1;
					start = -1;
				}

				infoArr[0] = hp;
				infoArr[1] = start;
			}
		}
		
		string infoStr = LitJson.JsonMapper.ToJson(infoArr);
		
		string md5pass = Password;
		if (UseMd5Pass)md5pass = GameTool.Md5Sum(Password);
		
		WWWForm form = new WWWForm();
		
		form.AddField("game","MyGameName");
		form.AddField("player",Username);
		form.AddField("password",md5pass);
		form.AddField("command",cmdStr);
		form.AddField("info",infoStr);
		
		WWW www = new WWW(ServerURL, form);
		
		// Suspends the coroutine until the request completes or fails.
		yield return www;

		// Clears the previous results first, so a failed call never leaves stale reply data
		// behind.
		ServerNetData = null;
		ServerDataGameArr = null;
		ServerDataInfoArr = null;
		if (!string.IsNullOrEmpty(www.error))
		{
			if (PrintInfo)print("local simulation");
			ServerStatInfo = "local " + www.error.ToString();

			LastError = 2;
			ServerOnRequest = false;
			yield break;
		}
		
		print(www.text);

		ServerStatInfo = www.text;

		LitJson.JsonData jdata = null;
		
		try {
			jdata = LitJson.JsonMapper.ToObject(www.text);
		} catch (System.Exception) {
			if (PrintInfo)print ("json error");
			LastError = 3;
			ServerOnRequest = false;
			yield break;
		}
		if (jdata != null && jdata.IsArray)
		{
			if (PrintInfo)print ("net json");
			ServerNetData = ProcessJsonToArray(jdata);
		}
		else
		{
			if (PrintInfo)print ("net array");
			LastError = 3;
			ServerOnRequest = false;
			yield break;
		}
		
		// The reply is expected as [[methodid, result], gameData] with an optional third info
		// element; a negative result means the server rejected the command.
		UnityScript.Lang.Array resultArr = ServerNetData[0] as UnityScript.Lang.Array;

		int methodid = (int)resultArr[0];
		int result = (int)resultArr[1];

		if (result < 0)
		{
			if (PrintInfo)print ("process cmd " + methodid + " error " + result);
			LastError = 4;
			ServerOnRequest = false;
			yield break;
		}

		ServerDataGameArr = ServerNetData[1] as UnityScript.Lang.Array;

		if (ServerNetData.length > 2)
		{
			ServerDataInfoArr = ServerNetData[2] as UnityScript.Lang.Array;
		}

		LastError = -1;
		ServerOnRequest = false;
	}

//---

	public static void SetInitTime(string initTime)
	{
		// Stores server time minus local time. If parsing fails, the offset becomes nearly zero,
		// so GetServerNow falls back to the local clock. Example: server 12:00 and local 11:55
		// give +5 minutes.
		try {
			ServerStartTime = initTime;
			ServerStartDateTime = System.DateTime.Parse(initTime);
			DiffTimeSpan = ServerStartDateTime - System.DateTime.Now;
		} catch (System.Exception) {
			ServerStartTime = string.Empty;
			ServerStartDateTime = System.DateTime.Now;
			DiffTimeSpan = ServerStartDateTime - System.DateTime.Now;
		}
	}

	public static System.DateTime GetServerNow()
	{
		System.DateTime oriTime = System.DateTime.Now;
		return oriTime + DiffTimeSpan;
	}

	/// <summary>
	/// Converts a JSON array recursively. Ints and longs go through parseInt, doubles through
	/// parseFloat, and strings are copied. Objects and booleans match no branch and leave their
	/// index unassigned. Returns null for a non-array input.
	/// </summary>
	public static UnityScript.Lang.Array ProcessJsonToArray(LitJson.JsonData jsonData)
	{
		if (! jsonData.IsArray) return null;

		UnityScript.Lang.Array res = new UnityScript.Lang.Array();

		int len = jsonData.Count;

		for (int i=0; i<len; i++)
		{
			LitJson.JsonData jd = jsonData[i] as LitJson.JsonData;
			
			if (jd == null)
			{
				res[i] = null;
				continue;
			}
			
			if (jd.IsArray) res[i] = ProcessJsonToArray(jd);
			else
			if (jd.IsInt) res[i] = UnityScript.Lang.UnityBuiltins.parseInt(jd.ToString());
			else
			if (jd.IsLong) res[i] = UnityScript.Lang.UnityBuiltins.parseInt(jd.ToString());
			else
		    if (jd.IsDouble) res[i] = UnityScript.Lang.UnityBuiltins.parseFloat(jd.ToString());
		    else
			if (jd.IsString) res[i] = jd.ToString();
		}

		return res;
	}

	public virtual void Main () 
	{

	}
	
}
