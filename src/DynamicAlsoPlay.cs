/*
 * Fills three cross-promotion slots with images and links from a remote JSON feed, and opens a
 * slot's link when it is tapped. Start either begins the download coroutine or, with no network,
 * shows the textures of the three default sprites. The coroutine reads entries one, two and three
 * in turn, downloading each image before reading that entry's click URL and campaign. The
 * promoClick handlers then open the stored URLs and log each image's address.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DynamicAlsoPlay : MonoBehaviour {

	public RawImage alsoPlayImg01;
	public RawImage alsoPlayImg02;
	public RawImage alsoPlayImg03;

	public string clickURL01 = "";
	public string clickURL02 = "";
	public string clickURL03 = "";

	public string promo01 = "";
	public string promo02 = "";
	public string promo03 = "";

	private WWW imgLink01;
	private WWW imgLink02;
	private WWW imgLink03;
	 
	/// <summary>
	/// Reset in Start and set to true only when the feed request succeeded and slot one has a
	/// texture. It is public and static, so code outside this class can read it.
	/// </summary>
	public static bool bDataLoad;
	public Sprite defaultImage01;
	public Sprite defaultImage02;
	public Sprite defaultImage03;

	
	void Start()
	{
		bDataLoad = false;
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			StartCoroutine(FetchPromoData_alsoplay());
		} else 
		{
			alsoPlayImg01.texture = defaultImage01.texture;
			alsoPlayImg02.texture = defaultImage02.texture;
			alsoPlayImg03.texture = defaultImage03.texture;
		}
	}
	
	public IEnumerator FetchPromoData_alsoplay()
	{
		WWW req = new WWW(RALVENIXGameConstants.dynamicDataLink);
		yield return req;

		if(req.error == null)
		{
			// Expects result.more_games to hold the entries one, two and three, each with
			// image_url, click_url and campaign. If a key is missing, the as-cast gives null and
			// the next lookup throws, which ends the coroutine.
			Hashtable reqData = (Hashtable)MiniJSON.jsonDecode(req.text);
			Hashtable result = reqData["result"] as Hashtable;

			Hashtable promo = result["more_games"] as Hashtable;
			Hashtable promoNo_1 = promo["one"] as Hashtable;
			
			imgLink01 = new WWW(promoNo_1["image_url"].ToString());
			// Each image download starts only after the previous one has finished.
			yield return imgLink01;

			// If an image download fails, the slot keeps the texture it already has.
			Texture2D img01 = imgLink01.error == null ? imgLink01.texture : null;
			if (img01 != null) {
				alsoPlayImg01.texture = img01;
			}
			
			clickURL01 = promoNo_1["click_url"].ToString();				
			promo01 = promoNo_1["campaign"].ToString();
			
			Hashtable promoNo_2 = promo["two"] as Hashtable;
			
			imgLink02 = new WWW(promoNo_2["image_url"].ToString());
			yield return imgLink02;

			Texture2D img02 = imgLink02.error == null ? imgLink02.texture : null;
			if (img02 != null) {
				alsoPlayImg02.texture = img02;
			}

			clickURL02 = promoNo_2["click_url"].ToString();				
			promo02 = promoNo_2["campaign"].ToString();
			
			Hashtable promoNo_3 = promo["three"] as Hashtable;
			
			imgLink03 = new WWW(promoNo_3["image_url"].ToString());
			yield return imgLink03;
			
			Texture2D img03 = imgLink03.error == null ? imgLink03.texture : null;
			if (img03 != null) {
				alsoPlayImg03.texture = img03;
			}

			clickURL03 = promoNo_3["click_url"].ToString();				
			promo03 = promoNo_3["campaign"].ToString();

			if (alsoPlayImg01.texture != null)
				bDataLoad = true;

		} else {
			Debug.Log("Error! Error!");
		}
		// Only the feed request is disposed; the image requests stay, because the click handlers
		// log their URLs.
		req.Dispose();
				
	}
	
	/// <summary>
	/// When online, opens this slot's click URL and logs the image request's URL if one exists.
	/// When offline, shows a native alert instead.
	/// </summary>
	public void promoClick1(){
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			Application.OpenURL(clickURL01);

			GAHelper.LogEvent ("Cross promotion - 1", "Image URL" ,imgLink01 != null ? imgLink01.url : "", 1);

		} else {
			Prime31.EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
		}
	}
	
	/// <summary>
	/// Same as promoClick1, for slot two.
	/// </summary>
	public void promoClick2(){
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			Application.OpenURL(clickURL02);

			GAHelper.LogEvent ("Cross promotion - 2", "Image URL" ,imgLink02 != null ? imgLink02.url : "", 1);

		} else {
			Prime31.EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
		}
	}
	
	/// <summary>
	/// Same as promoClick1, for slot three.
	/// </summary>
	public void promoClick3(){
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			Application.OpenURL(clickURL03);

			GAHelper.LogEvent ("Cross promotion - 3", "Image URL" ,imgLink03 != null ? imgLink03.url : "", 1);

		} else {
			Prime31.EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
		}
	}
}
