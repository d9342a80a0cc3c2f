using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
	public static UIManager instance;

	public Image progressBarLevel;
	public GameObject bossWarning;
	public Text scoreTxt, shieldTxt, healTxt;
	public Animator animTutorial;

	void Awake()
	{
		instance = this;
	}

	public void SetProgressBarLevel(float expEnough)
	{
		progressBarLevel.fillAmount = GameController.instance.exp / expEnough;
	}

	public void OnBossStartAppear()
	{
		bossWarning.SetActive(true);
	}

	public void RunEffectScoreModeCampain(int score)
	{
		GameController.instance.score += score;
		scoreTxt.text = GameController.instance.score.ToString();
	}

	public void SetShieldTxtModeCampain()
	{
		shieldTxt.text = GameController.instance.shield.ToString();
	}

	public void SetHealTxtModeCampain()
	{
		healTxt.text = GameController.instance.heal.ToString();
	}
}
