/*
 * Fills a loading screen: Awake sets a random garage button sprite from Resources and shows the
 * next sign hint in rotation, while Start restarts itself every 0.6 seconds to raise a loading
 * percentage.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class LoadingTips : MonoBehaviour {
	
	string[] tips;
	
	int lastTip;
	
	public Text loadingPercentage;
	int loadingInt;
	
	public GameObject okButton;
	
	public Image signImage;
	
	public Text signText;
	
	public Sprite[] signImages;
	
	public string[] signTexts;
	
	public Text header;
	public Image CarOnGarageBtn;

	void Awake(){
		// Integer Random.Range excludes its upper bound, so the resource name is "1" to "5".
		CarOnGarageBtn.sprite = GetSpriteFromResources((UnityEngine.Random.Range (1, 6).ToString()));

		signTexts = new string[]{"Replay completed levels to keep earning bonus coins.","Try the Manual Gear by selecting it from the Settings menu.","Hate Ads?\nPurchase All Cars + No Ads!","In the Free Drive mode, unlimited coins can be collected.","Unlock all cars and drive them for a complete game experience.","Challenges are tough and tricky, but you can earn more coins as rewards and bonus."};
		signText.text = signTexts[RALVENIXGameConstants.hintCounter];
		// The static counter cycles 0 to 5 across loads, so each screen shows the next of the six
		// hints.
		RALVENIXGameConstants.hintCounter++;
		if(RALVENIXGameConstants.hintCounter > 5)
		{
			RALVENIXGameConstants.hintCounter = 0;
		}
		Debug.Log("tempHintCounter "+RALVENIXGameConstants.hintCounter);
		
		tips=new string[]{
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			""
		};
		
		int i = UnityEngine.Random.Range(0, tips.Length);
		
		gameObject.GetComponent<Text>().text = tips[i];
	}
	IEnumerator Start () {
	
		int tipNo = UnityEngine.Random.Range(0, tips.Length);
		
		// Rerolls until the index differs from the last one shown.
		while(tipNo == lastTip )
			tipNo = UnityEngine.Random.Range(0, tips.Length);
		
		lastTip = tipNo;

		loadingInt+=UnityEngine.Random.Range(10,30);
		// For example, 20, 45 and then 75 jump to 100, and every later pass adds to 100 and is set
		// back to 100.
		if(loadingInt >= 75)
		{
			loadingInt = 100;
		}
		loadingPercentage.text = "LOADING..."+ loadingInt.ToString()+"%";
		yield return new WaitForSeconds(0.6f);
		// Each pass starts a fresh Start coroutine, so the loop runs until this object stops.
		StartCoroutine(Start());
	}
	
	void ShowOk(){
		
		Destroy(gameObject.transform.parent);
		CancelInvoke("ShowOk");
	}
	private Sprite GetSpriteFromResources(string name)
	{
		Texture2D myTexture = Resources.Load (name) as Texture2D;
		// Pivot at the texture centre (0..1 of its size), with 100 pixels per unit.
		Sprite mySprite = Sprite.Create(myTexture, new Rect(0.0f, 0.0f, myTexture.width, myTexture.height), new Vector2(0.5f, 0.5f), 100.0f);
		return mySprite;
	}
}
