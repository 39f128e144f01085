/*
 * Game-over panel for the three-point mode, whose action depends on the pressed button's name:
 * advance to round two, replay, or load the home scene. Both replay paths run StartReplay, which
 * shrinks this panel, resets the shooter on ThreePointBallManager and shows the play page again.
 */
using UnityEngine;
using System.Collections;
using MiniJSON;
using System.Collections.Generic;


public class ThreePoingGameOverUI : MonoBehaviour {
	public GameObject threepointPageObj;
	public GameObject nextBtn;
	public GameObject replayBtn;
	public GameObject tipstext;
	public GameObject seqText,nameText,shootText,ratioText,scoreText,highscoreText,titleText;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void UIActive(GameObject button){

		switch (button.name) {
		case "NextBtn":
			// Round two is set before the replay starts; ReplayBtn replays without changing the
			// round.
			Config.CurRoundMode = RoundMode.RoundTwo;
			StartCoroutine(StartReplay());
			break;
		case "ReplayBtn":
			StartCoroutine(StartReplay());
			break;
		case "ExitBtn":
			Config.CurScreenMode = ScreenMode.HomePage;
			Application.LoadLevel("HomePage");
			break;
		default:
			break;
		}
		
	}
	
	IEnumerator StartReplay(){
		Config.CurGameStatusMode = GameStatusMode.None;
		GameObject.Find("ThreePointBallManager").GetComponent<ThreePointShoot>().InitCamera();
		TweenScale.Begin (this.gameObject,0.5f,new Vector3(0.01f,0.01f,0.01f));
		// This wait matches the 0.5-second shrink tween, so the play page only appears once the
		// panel has shrunk.
		yield return new WaitForSeconds(0.5f);
		threepointPageObj.SetActive(true);
		GameObject.Find("ThreePointBallManager").GetComponent<ThreePointShoot>().InitParams();
		// Resets the next button's default colour to white and re-enables its UIButtonMessage, so
		// it responds again on a later game-over screen.
		UIButton btn =  nextBtn.GetComponent<UIButton>();
		btn.defaultColor = Color.white;
		nextBtn.GetComponent<UIButtonMessage>().enabled = true;
		this.gameObject.SetActive(false);

	}
	public void LanguageChange(){

	}
}
