using UnityEngine;

/// <summary>
/// Runs a three-point round: the main camera stands at each shooting spot in turn; skipping past
/// the last one ends the round.
/// </summary>
public class ThreePointShoot : MonoBehaviour {
	public Vector3[] shootPositions;
	public GameObject gameOverObj;
	public GameObject threepointPageObj;
	private int positionIndex = 0;

	void Start () {
		Config.CurRoundMode = RoundMode.RoundOne;
		InitCamera();
		InitParams();
	}

	public void InitCamera(){
		positionIndex = 0;
		Camera.main.transform.position = shootPositions[positionIndex];
	}

	public void InitParams(){
		new Data();
		Config.isGameOver = false;
		Config.CurScreenMode = ScreenMode.ThreePoint;
		Config.CurGameStatusMode = GameStatusMode.Play;
	}

	public void Skip(){
		positionIndex++;
		if (positionIndex < shootPositions.Length) {
			Camera.main.transform.position = shootPositions[positionIndex];
		} else {
			Config.isGameOver = true;
			Config.CurGameStatusMode = GameStatusMode.GameOver;
			threepointPageObj.SetActive(false);
			gameOverObj.SetActive(true);
			TweenScale.Begin(gameOverObj, 0.5f, Vector3.one);
		}
	}
}
