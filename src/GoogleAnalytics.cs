using UnityEngine;
using System.Text;
using System.Collections.Generic;

public class GoogleAnalytics : MonoBehaviour {


	public string bundleID;
	public string appName;
	public string appVersion;
	private string screenRes;
	private string clientID;
	private string lang;
	
	private string url;
	private string agent;
	private Dictionary<string, string> headers;

    public string propertyIDiOS = "UA-XXXXXXXX-1";
    public string propertyIDAndroid = "UA-XXXXXXXX-2"; // Google Analytics PropertyID
    /// <summary>
    /// Tracking ID used by session, event, transaction and social hits; Start sets it to the
    /// Android ID on every platform.
    /// </summary>
    string propertyID = "";

    /// <summary>
    /// Second tracking ID; only screen views are also sent here, through LogScreen.
    /// </summary>
    string propertyID2 = "UA-XXXXXXXX-3";
    

    public static GoogleAnalytics instance; // public static reference de GoogleAnalytics

	public bool AutoLogDeviceInfo = true; // send device specs as events?

    void Awake()
    {
        instance = this; // make this the active instance

    }

	// Use this for initialization
	void Start ()
    {
        propertyID = propertyIDAndroid;
		screenRes = Screen.width + "x" + Screen.height;
		clientID = SystemInfo.deviceUniqueIdentifier;
        
		
		url = "http://www.google-analytics.com/collect";
		screenRes = Screen.width + "x" + Screen.height;
		clientID = SystemInfo.deviceUniqueIdentifier;
		lang = Application.systemLanguage.ToString();
		agent = string.Empty;
		headers = new Dictionary<string, string>();
		headers.Add("User-Agent", agent);
		
		string os = SystemInfo.operatingSystem;
		// Keeps the text from the first digit on, e.g. "iPhone OS 8.1" gives "8.1"; with no digit
		// IndexOfAny returns -1 and Substring throws, ending Start before any hit is sent.
		os = os.Substring(os.IndexOfAny("1234567890".ToCharArray()));
		
		// Log session info
		
		doStartSession();
		
		if(AutoLogDeviceInfo)
		{
			// Log Device Info
			
			doLogEvent("DeviceType", "Stats", SystemInfo.deviceType.ToString());
			doLogEvent("DeviceModel", "Stats", SystemInfo.deviceModel);
			// Drops the last space-separated word, e.g. "iPhone OS 8.1" gives "iPhone OS"; a
			// string with no space makes LastIndexOf return -1 and Substring throw.
			doLogEvent("OS", "Stats", SystemInfo.operatingSystem.Substring(0, SystemInfo.operatingSystem.LastIndexOf(' ')));
			doLogEvent("OSVersion", "Stats", os);
			doLogEvent("Memory", "Stats", SystemInfo.systemMemorySize.ToString());
			doLogEvent("CPU", "Stats", SystemInfo.processorType);
			doLogEvent("CPUCores", "Stats", SystemInfo.processorCount.ToString());
			doLogEvent("GPU", "Stats", SystemInfo.graphicsDeviceName);
			doLogEvent("GPUMemory", "Stats", SystemInfo.graphicsMemorySize.ToString());
		}
        if (instance) instance.LogScreen("StartScreen");
	}
		
    public void LogScreen(string title)
    {
        // Sends the same screen view once per tracking ID, so each call makes two POSTs.
        LogScreens(title, propertyID);
        LogScreens(title, propertyID2);
    }

	void OnApplicationPause(bool paused)
	{
		// Backgrounding ends the session and returning starts a new one, so one run of the app can
		// report several sessions.
		if(paused)
		{
			doEndSession();
		}else{
			doStartSession();	
		}
	}
	
	void OnApplicationQuit()
	{
		doEndSession();	
	}
	
	public static void StartSession()
	{
		if(instance) instance.doStartSession();
	}
	
	void doStartSession()
	{
		// qt=2500 reports the hit as queued 2.5 s earlier; z is a random integer from 0 to
		// 10,000,000 (Random.value 0.25 gives 2500000) that makes each request body differ.
		string tracking = "v=1&ul=" + lang + "&t=event&sr="+ screenRes +"&an=" + WWW.EscapeURL(appName) + "&tid=" + propertyID + "&aid="+ bundleID + "&cid=" + WWW.EscapeURL(clientID) + "&av=" + appVersion + "&ec=Session&ea=SessionStart&sc=start&qt=2500" + agent + "&z=" + (int)(Random.value*10000000);
		// The WWW object is discarded, so the request goes out without waiting for or checking its
		// response.
		new WWW(url, Encoding.UTF8.GetBytes(tracking), headers);
	}
	
	public static void EndSession()
	{
		if(instance) instance.doEndSession();
	}
	
	void doEndSession()
	{
		string tracking = "v=1&ul=" + lang + "&t=event&sr="+ screenRes +"&an=" + WWW.EscapeURL(appName) + "&tid=" + propertyID + "&aid="+ bundleID + "&cid=" + WWW.EscapeURL(clientID) + "&av=" + appVersion + "&ec=Session&ea=SessionEnd&sc=end&qt=2500" + agent + "&z=" + (int)(Random.value*10000000);
		new WWW(url, Encoding.UTF8.GetBytes(tracking), headers);
	}
	
	public static void LogScreens(string title, string propertyid)
	{
		if(instance) instance.doLogScreen(title, propertyid);
	}
	
	void doLogScreen(string title, string propertyid)
	{
		// The title is placed into the cd parameter as is after this, so escaping has to happen
		// here.
		title = WWW.EscapeURL(title);
		
		string tracking = "v=1&ul=" + lang + "&t=screenview&sr="+ screenRes +"&an=" + WWW.EscapeURL(appName) + "&tid=" + propertyid + "&aid="+ bundleID + "&cid=" + WWW.EscapeURL(clientID) + "&av=" + appVersion + "&cd=" + title + "&qt=2500" + agent + "&z=" + (int)(Random.value*10000000);
		new WWW(url, Encoding.UTF8.GetBytes(tracking), headers);
	}
	
	public static void LogEvent(string action, string category = "", string label = "")
	{
		if(instance) instance.doLogEvent(action, category, label);
	}
	
	void doLogEvent(string action, string category, string label)
	{
		action = WWW.EscapeURL(action);
		
		// An empty category or label adds no parameter; e.g. ("Jump", "Stats", "") yields
		// "&ea=Jump&ec=Stats".
		if(category.Length > 0)
			category = "&ec="+WWW.EscapeURL(category);
		
		if(label.Length > 0)
			label = "&el="+WWW.EscapeURL(label);
		
		string tracking = "v=1&ul=" + lang + "&t=event&sr="+ screenRes +"&an=" + WWW.EscapeURL(appName) + "&tid=" + propertyID + "&aid="+ bundleID + "&cid=" + WWW.EscapeURL(clientID) + "&av=" + appVersion + "&ea=" + action + category + label + "&qt=2500" + agent + "&z=" + (int)(Random.value*10000000);
		new WWW(url, Encoding.UTF8.GetBytes(tracking), headers);
	}
		
	public static void LogTransaction(string id, float revenue = -1, string currency = "", string affiliation = "", string item = "", int quantity = 0)
	{
		if(instance) instance.doLogTransaction(id, revenue, currency, affiliation, item, quantity);
	}
	
	void doLogTransaction(string id, float revenue, string currency, string affiliation, string item, int quantity)
	{
		string revenueStr = string.Empty;
		id = WWW.EscapeURL(id);
			
		// The default revenue of -1 omits tr, while 0 still sends tr=0.
		if(revenue >= 0)
			revenueStr = "&tr=" + revenue;
		
		if(currency.Length > 0)
			currency = "&cu=" + WWW.EscapeURL(currency);
		
		if(affiliation.Length > 0)
			affiliation = "&ta=" + WWW.EscapeURL(affiliation);
		
		// log transation
		
		string tracking = "v=1&ul=" + lang + "&t=transaction&sr="+ screenRes +"&an=" + WWW.EscapeURL(appName) + "&tid=" + propertyID + "&aid="+ bundleID + "&cid=" + WWW.EscapeURL(clientID) + "&av=" + appVersion + "&ti=" + id + revenueStr + currency + affiliation + "&qt=2500" + agent + "&z=" + (int)(Random.value*10000000);
		new WWW(url, Encoding.UTF8.GetBytes(tracking), headers);
		
		// log items
		if(item.Length > 0)
		{
			string quantityStr = string.Empty;
			item = WWW.EscapeURL(item);	
			
			// The default quantity 0 passes this test, so iq=0 is sent unless quantity is
			// negative.
			if(quantity >= 0)
				quantityStr = "&iq=" + quantity;
			
			tracking = "v=1&ul=" + lang + "&t=item&sr="+ screenRes +"&an=" + WWW.EscapeURL(appName) + "&tid=" + propertyID + "&aid="+ bundleID + "&cid=" + WWW.EscapeURL(clientID) + "&av=" + appVersion + "&ti=" + id + "&in=" + item + quantityStr + "&qt=2500" + agent + "&z=" + (int)(Random.value*10000000);
			new WWW(url, Encoding.UTF8.GetBytes(tracking), headers);
		}
	}
	
	public static void LogSocial(string network, string action, string target)
	{
		if(instance) instance.doLogSocial(network, action, target);
	}
	
	void doLogSocial(string network, string action, string target)
	{
		// All three values are escaped and always sent, even when empty.
		network = WWW.EscapeURL(network);
		action = WWW.EscapeURL(action);
		target = WWW.EscapeURL(target);
		
		string tracking = "v=1&ul=" + lang + "&t=social&sr="+ screenRes +"&an=" + WWW.EscapeURL(appName) + "&tid=" + propertyID + "&aid="+ bundleID + "&cid=" + WWW.EscapeURL(clientID) + "&av=" + appVersion + "&sn=" + network + "&sa=" + action + "&st=" + target + "&qt=2500" + agent + "&z=" + (int)(Random.value*10000000);
		new WWW(url, Encoding.UTF8.GetBytes(tracking), headers);
	}
}
