/*
 * Play screen for the Toulanji timed mode: every frame it copies score and remaining seconds from
 * Data.Current into labels and shows the level and its target score. During the last ten seconds
 * the timer turns red and pulses once for each new second. Pausing works as in the three-point
 * screen but also counts pauses in Config.pauseAdTimes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

public class ToulanPageUI : MonoBehaviour {
	public GameObject basketballCount,timeCount;
	private int lastSecond;
	public GameObject pauseObj;
	public GameObject pauseNativeAD;
	public float startTime;
	public GameObject mCamera;
	public UILabel nextScore,level;
	private bool isFirst = true;
	// Use this for initialization
	void Start () {
		if(GameData.GetBool(DataKey.Sound.ToString(),false)){
			mCamera.GetComponent<AudioSource>().volume = 1;
		}else{
			mCamera.GetComponent<AudioSource>().volume = 0;
		}
		LanguageChange();
		Config.CurScreenMode = ScreenMode.Toulanji;
		timeCount.GetComponent<UILabel>().color = Color.white;
		timeCount.transform.localScale = Vector3.one;
		
	}
	void Update () 
	{
		if ((Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)) || Input.GetKeyDown(KeyCode.Backspace) ) {
			switch (Config.CurScreenMode) {
			case ScreenMode.Toulanji:
				// Together these checks only pass when the status is Play.
				if(Config.CurGameStatusMode != GameStatusMode.Pause && Config.CurGameStatusMode != GameStatusMode.None && Config.CurGameStatusMode == GameStatusMode.Play){
					StartCoroutine(StartPause());
				}
				break;
			default:
				break;
			}
		}
		
		basketballCount.GetComponent<UILabel>().text = Data.Current.scoreNum.ToString();
		timeCount.GetComponent<UILabel>().text=Data.Current.second.ToString();
		// Target score: 40 at level 1, plus 150 per level above one and 100 per level above two;
		// level 3 gives 40+300+100=440.
		nextScore.text = (40+(150*(Config.level-1)+100*(Config.level>1?Config.level-2:0))).ToString();
		level.text = "Level-"+Config.level;
		// When the second changes, isFirst is set again, so the label turns red, jumps to double
		// size and shrinks back over 0.3 s once per second.
		if(Data.Current.second <=10){
			
			if(lastSecond != Data.Current.second){
				isFirst = true;
			}
			if(isFirst){
				timeCount.GetComponent<UILabel>().color = Color.red;
				timeCount.transform.localScale = new Vector3(2,2,2);
				TweenScale.Begin(timeCount,0.3f,Vector3.one);
				lastSecond = Data.Current.second;
				isFirst = false;
			}	
		}
		else if(!isFirst){
			timeCount.GetComponent<UILabel>().color = Color.white;
			isFirst = true;
		}		
	}
		
	
	private void UIActive(GameObject button){
		
		switch (button.name) {
		case "ToulanjiPause":
			if(Config.CurGameStatusMode == GameStatusMode.Play)
				StartCoroutine(StartPause());
			break;
		default:
			break;
		}
	}
	
	IEnumerator StartPause(){
		Config.pauseAdTimes++;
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
		
		yield return new WaitForSeconds(0.5f);
		ADInterface.ShowInterstitialNow("pause");
	}
	public void LanguageChange(){
	}
}
