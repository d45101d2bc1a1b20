/*
 * Drives the main menu's motion with iTween. Start sets looping ping-pong tweens on the objects
 * named "title", "d" and "axe", then objects_ComeInside springs the title and both buttons into
 * place. When the "ratebtn" move ends, iTween calls startRotate back on this object. tab_OnPlay
 * loads scene 1 and tab_OnRate calls TsAdsManager.RateUs.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{		
		iTween.RotateTo (GameObject.Find("title"), iTween.Hash("z",3.48f,"time",0.5f,"easetype",iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong));
		iTween.MoveTo (GameObject.Find("d"), iTween.Hash("x",-0.8672836f,"y",-1.568591f,"time",1.5f,"delay",0.5f,"easetype",iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong));
		iTween.RotateTo (GameObject.Find("axe"), iTween.Hash("z",-126.66f,"time",1.5f,"easetype",iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong));

		objects_ComeInside ();
		
		Screen.fullScreen = false;

	}

	void objects_ComeInside ()
	{
		Debug.Log ("objects_ComeInside");
		iTween.MoveTo (GameObject.Find("title"), iTween.Hash("x",1.230008f,"y",4.070154f,"time",1f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find("playbtn"), iTween.Hash("x",1.909979f,"y",-1.381061f,"time",1f,"easetype",iTween.EaseType.spring));

		
		// With "oncomplete" and "oncompletetarget", iTween invokes startRotate by name on this
		// GameObject once this one-second move ends, so both buttons get Rotation only after they
		// have arrived.
		iTween.MoveTo (GameObject.Find("ratebtn"), iTween.Hash("x",1.917075f,"y",-2.530624f,"time",1f,"easetype",iTween.EaseType.spring,"oncomplete","startRotate","oncompletetarget",gameObject));
		
	}
	
	void startRotate ()
	{
		// Moves "pb" and "rb" under "MainMenu" before Rotation is added to the buttons.
		GameObject.Find("pb").transform.parent = GameObject.Find("MainMenu").transform;
		GameObject.Find("rb").transform.parent = GameObject.Find("MainMenu").transform;
		GameObject.Find("playbtn").AddComponent<Rotation>();
		GameObject.Find("ratebtn").AddComponent<Rotation>();
	}
	

	void tab_OnPlay ()
	{
		Debug.Log ("tab_OnPlay");
		Application.LoadLevel (1);
	}
	void tab_OnRate ()
	{		
		Debug.Log ("tab_Onrate");
		TsAdsManager.RateUs ();
	}
		
	// Update is called once per frame
	void Update ()
	{
		
		
		
	}
}
