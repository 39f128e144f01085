using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ToulanjiGameOverUI : MonoBehaviour {
	public GameObject shootText,ratioText,scoreText,highscoreText;

	/// <summary>
	/// Shows this game's score, shots, hit ratio and high score, and saves the game to the history
	/// that CoverUI reads: records "name,shots,ratio,highscore" ended by '#'.
	/// </summary>
	public void DataShow(){
		ToulanjiModel toulanji = new ToulanjiModel();
		toulanji.name = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm");
		toulanji.shootCount = Data.Current.curNum;
		// A basket is 2 points; with no shot the ratio is 0.
		toulanji.hitRatio = toulanji.shootCount == 0 ? 0 : Data.Current.scoreNum / 2f / toulanji.shootCount;
		toulanji.highScore = Data.Current.scoreNum;
		foreach (ToulanjiModel model in Config.toulanjiList) {
			if (model.highScore > toulanji.highScore) {
				toulanji.highScore = model.highScore;
			}
		}
		scoreText.GetComponent<UILabel>().text = Data.Current.scoreNum.ToString();
		shootText.GetComponent<UILabel>().text = toulanji.shootCount.ToString();
		ratioText.GetComponent<UILabel>().text = toulanji.hitRatio.ToString();
		highscoreText.GetComponent<UILabel>().text = toulanji.highScore.ToString();
		Config.toulanjiList.Add(toulanji);
		string strHistory = GameData.GetString(DataKey.ScoreHistory.ToString(), string.Empty);
		GameData.SetString(DataKey.ScoreHistory.ToString(), strHistory + toulanji.name + "," + toulanji.shootCount + "," + toulanji.hitRatio + "," + toulanji.highScore + "#");
	}
}
