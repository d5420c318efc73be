using UnityEngine;
using UnityEngine.UI;

public class InfoBoxInUpgrades : MonoBehaviour
{
	public void CreateScoreBoosterProbabilityInfoBox()
	{
		base.transform.localScale = new Vector3(1f, 1f, 1f);
		base.transform.GetChild(1).gameObject.GetComponent<Text>().text = "SCORE BOOSTER PROBABILITY";
		base.transform.GetChild(2).gameObject.GetComponent<Text>().text = "'Score Booster Probability' is the chance of a free 'Score Booster' appearing in the game. Higher the level, higher your chances to get a free 'Score Booster' in the game.";
		GUITween.ScaleFrom(base.gameObject, GUITween.Hash(new object[]
		{
			"x",
			0f,
			"y",
			0f,
			"z",
			0f,
			"time",
			0.5f,
			"easetype",
			GUITween.EaseType.spring,
			"islocal",
			true
		}));
	}

	public void Create500CoinsProbabilityInfoBox()
	{
		base.transform.localScale = new Vector3(1f, 1f, 1f);
		base.transform.GetChild(1).gameObject.GetComponent<Text>().text = "+500 COINS PROBABILITY";
		base.transform.GetChild(2).gameObject.GetComponent<Text>().text = "'+500 Coins Probability' is the chance of a free '500 Coins' appearing in the game. Higher the level, higher your chances to get a free '500 Coins' in the game.";
		GUITween.ScaleFrom(base.gameObject, GUITween.Hash(new object[]
		{
			"x",
			0f,
			"y",
			0f,
			"z",
			0f,
			"time",
			0.5f,
			"easetype",
			GUITween.EaseType.spring,
			"islocal",
			true
		}));
	}

	public void CloseButton()
	{
		GUITween.ScaleTo(base.gameObject, GUITween.Hash(new object[]
		{
			"x",
			0f,
			"y",
			0f,
			"z",
			0f,
			"time",
			0.5f,
			"easetype",
			GUITween.EaseType.easeInBack,
			"islocal",
			true
		}));
	}
}
