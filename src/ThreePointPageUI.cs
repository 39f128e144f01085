/*
 * Play screen for the three-point mode: on start it applies the saved sound setting to the
 * camera's audio and records the screen mode, then opens the pause panel from the back key or the
 * Pause button. The Pause and Skip buttons only act while the status is Play, whereas the back key
 * only requires that the game is neither paused nor over. StartPause sets the status to Pause and
 * shows the native-ad pause panel when the "pause" ad is loaded, otherwise the plain panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using System.Linq;

public class ThreePointPageUI : MonoBehaviour {
	
	public GameObject pauseObj;
	public GameObject pauseNativeAD;
	public float startTime;
	public GameObject mCamera;
	// Use this for initialization
	void Start () {
		// With no saved sound value the default is false, so audio starts muted.
		if(GameData.GetBool(DataKey.Sound.ToString(),false)){
			mCamera.GetComponent<AudioSource>().volume = 1;
		}else{
			mCamera.GetComponent<AudioSource>().volume = 0;
		}
		LanguageChange();
		Config.CurScreenMode = ScreenMode.ThreePoint;		
	}
	void Update () 
	{
		// Backspace opens pause on any platform, Escape only on Android.
		if ((Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)) || Input.GetKeyDown(KeyCode.Backspace) ) {
			switch (Config.CurScreenMode) {
			case ScreenMode.ThreePoint:
				if(Config.CurGameStatusMode != GameStatusMode.Pause &&!Config.isGameOver){
					StartCoroutine(StartPause());
				}
				break;
			default:
				break;
			}
		}
	}
	private void UIActive(GameObject button){
		
		if (Config.CurGameStatusMode == GameStatusMode.Play) {
			switch (button.name) {
			case "Pause":
				if(Config.CurGameStatusMode != GameStatusMode.Pause &&!Config.isGameOver){
					StartCoroutine(StartPause());
				}
				break;
			case "Skip":
				GameObject.Find("ThreePointBallManager").GetComponent<ThreePointShoot>().Skip();
				break;
			default:
				break;
			}
		}

	}

	
	IEnumerator StartPause(){
		
		startTime = Time.time;
		Config.CurGameStatusMode = GameStatusMode.Pause;
		
		if(ADInterface.IsNativeADLoaded("pause")){
			pauseNativeAD.SetActive(true);
			TweenScale.Begin(pauseNativeAD,0.5f,Vector3.one); 
			ADInterface.ShowPauseNativeAD();
		}else{
			pauseObj.SetActive(true);
			TweenScale.Begin (pauseObj, 0.5f,Vector3.one);
		}
		
		// The interstitial is requested only after the 0.5-second panel tween has finished.
		yield return new WaitForSeconds(0.5f);
		ADInterface.ShowInterstitialNow("pause");
	}
	public void LanguageChange(){
		if(Config.Language!=Language.cn.ToString()){
		}
	}
}
