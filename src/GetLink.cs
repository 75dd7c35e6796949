/*
 * Downloads a promotion configuration at startup and copies its entries into PlayerPrefs, where
 * the banner and icon scripts read them. Start resets the three promotion flags to NO. Then, when
 * the device is online and ads are not removed, it fetches the URL read from the
 * PROMOTION_SERVER_URL environment variable. The response is split into key/value pairs by a light
 * text parser for a plist-style format, and Links copies numbered keys such as Banner1StoreUrl and
 * Banner2StoreUrl. The object is kept across scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using System.Security;
using UnityEngine.UI;
using UnityEngine;



public class GetLink : MonoBehaviour {
	/// <summary>
	/// Chooses, in GetUrl, which resolution-specific banner image keys are copied.
	/// </summary>
	public static ResolutionType ResolutionTypeName;
	private WWW www;
	// The promotion server's list address comes from the setting PROMOTION_SERVER_URL.
	public static string mainServerUrl = System.Environment.GetEnvironmentVariable ("PROMOTION_SERVER_URL");
	public static string myRatingUrl;
	Dictionary<string, string> linkDictionary=new Dictionary<string, string>();

	void Start () {
		DontDestroyOnLoad (gameObject);
		// The flags start at NO, so promotions stay hidden unless a download succeeds.
		PlayerPrefs.SetString ("CanshowPromotionIcons", "NO");
		PlayerPrefs.SetString ("CanShowPromotionBanner", "NO");
		PlayerPrefs.SetString ("SwapBanners", "NO");
		if (Application.internetReachability  == NetworkReachability.NotReachable) {
			if(PlayerPrefs.GetInt("RemoveAds") != 1)
				print("Error. Check internet connection!");
		}
		else {
			Debug.Log("internet connection is available : "+mainServerUrl);
			if(PlayerPrefs.GetInt("RemoveAds") != 1)
				StartCoroutine (GetUrl (mainServerUrl));
		}
	}
	
	IEnumerator  GetUrl(string url){
		if (PlayerPrefs.GetInt ("RemoveAds") != 1)
		{
				www= new WWW(url);
				yield return www;
				// On a network error nothing is stored, and the NO flags from Start remain; a key
				// absent from the response makes the dictionary indexer throw, which stops the
				// remaining copies.
				if (string.IsNullOrEmpty(www.error)) {
							linkDictionary=manipulateXMLString(www.text);
						PlayerPrefs.SetString("SwapBanners",linkDictionary["SwapBanners"]);
						PlayerPrefs.SetString("CanshowPromotionIcons",linkDictionary["CanshowPromotionIcons"]);
						PlayerPrefs.SetString("CanShowPromotionBanner",linkDictionary["CanShowPromotionBanner"]);
					switch(ResolutionTypeName){
					case ResolutionType.Portrait:
						Links("PortraitBottomBanner",2,"ImageUrl");
						Links("PortraitDialgueBanner",2,"ImageUrl");
													break;
					case ResolutionType.LandScape:
						Links("LandScapeBanner",2,"ImageUrl");
													break;
					}
						Links("Banner",2,"StoreUrl");
						Links("Image",7,"Url");
						Links("Dialog",7,"BannerImageUrl");
						Links("Dialog",7,"BannerStoreUrl");
				}
		}
		
	}
	/// <summary>
	/// Copies before+i+after for i from 1 to count; for example ("Image",7,"Url") copies Image1Url
	/// through Image7Url.
	/// </summary>
	void Links(string before ,int count, string after){
		if (PlayerPrefs.GetInt ("RemoveAds") != 1) {
			for (int i=1; i<=count; i++){
						PlayerPrefs.SetString (before + i + after, linkDictionary [before + i + after]);}
					}	
	}

	Dictionary<string,string> manipulateXMLString(string xmlFile){
		List<string> keyList=new List<string> ();
		List<string> keyValueList=new List<string> ();
		Dictionary<string, string> keyValueDictionary=new Dictionary<string, string> ();
		
		string keyValue = string.Empty;
		string keyDataValue = string.Empty;
		
		// Splitting on the opening tags leaves each piece as one element's content followed by its
		// closing tag; keys and values go into two lists that are later paired by position.
		string[] words =  xmlFile.Split(new string[] { "<key>", "<string>", "<integer>" }, System.StringSplitOptions.None);
		foreach (string word in words)
		{   
			//key
			if(word.Contains("</key>"))
			{
				keyValue = word.Replace("</key>", string.Empty);
				keyValue = keyValue.Trim ();
				keyList.Add(keyValue);
			}
			
			
			//value
			if(word.Contains("</string>"))
			{
				// The last value of a dict also carries </dict>, so the text is cut at the first
				// "</"; for example " YES</string>\n</dict>" gives "YES".
				if(word.Contains("</dict>"))
				{
					
					int index= word.IndexOf ("</");
					string tmp = word;
					if(index >= 0)
					{
						tmp = tmp.Substring (0,index);
						tmp = tmp.Trim ();
						keyValueList.Add(tmp);
					}
				}
				else
				{
					
					keyDataValue = word.Replace("</string>", string.Empty);
					keyDataValue = keyDataValue.Trim ();
					keyValueList.Add(keyDataValue);
				}
			}
			else if(word.Contains("</integer>"))
			{
				if(word.Contains("</dict>"))
				{
					
					int index= word.IndexOf ("</");
					string tmp = word;
					if(index > 0)
					{
						tmp = tmp.Substring (0,index);
						tmp = tmp.Trim ();
						keyValueList.Add(tmp);
					}
				}
				else
				{
					keyDataValue = word.Replace("</integer>", string.Empty);
					keyDataValue = keyDataValue.Trim ();
					keyValueList.Add(keyDataValue);
				}
			}
			
		}
		// Key j is paired with the j-th value collected; Dictionary.Add throws if a key appears
		// twice.
		for(int j=0;j<keyList.Count;j++)
		{
			keyValueDictionary.Add(keyList[j],keyValueList[j]);
		}

		return keyValueDictionary;
	}
}
