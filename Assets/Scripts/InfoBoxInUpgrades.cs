/*
 * Reuses one panel for two help texts, with child 1 as the title and child 2 as the body. Each
 * Create method fills them and springs the panel in, while CloseButton shrinks it to zero without
 * deactivating it.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoBoxInUpgrades : MonoBehaviour
{
	public void CreateScoreBoosterProbabilityInfoBox()
	{
		// Resets the scale first, because CloseButton leaves it at zero and ScaleFrom animates
		// from 0 back to the current scale.
		base.transform.localScale = new Vector3(1f, 1f, 1f);
		base.transform.GetChild(1).gameObject.GetComponent<Text>().text = "SCORE BOOSTER PROBABILITY";
		base.transform.GetChild(2).gameObject.GetComponent<Text>().text = "'Score Booster Probability' is the chance of a free 'Score Booster' appearing in the game. Higher the level, higher your chances to get a free 'Score Booster' in the game.";
		iTween.ScaleFrom(base.gameObject, iTween.Hash(new object[]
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
			iTween.EaseType.spring,
			"islocal",
			true
		}));
	}

	public void Create500CoinsProbabilityInfoBox()
	{
		base.transform.localScale = new Vector3(1f, 1f, 1f);
		base.transform.GetChild(1).gameObject.GetComponent<Text>().text = "+500 COINS PROBABILITY";
		base.transform.GetChild(2).gameObject.GetComponent<Text>().text = "'+500 Coins Probability' is the chance of a free '500 Coins' appearing in the game. Higher the level, higher your chances to get a free '500 Coins' in the game.";
		iTween.ScaleFrom(base.gameObject, iTween.Hash(new object[]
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
			iTween.EaseType.spring,
			"islocal",
			true
		}));
	}

	public void CloseButton()
	{
		// Uses easeInBack over 0.5 seconds; the panel stays active at zero scale until a Create
		// method runs again.
		iTween.ScaleTo(base.gameObject, iTween.Hash(new object[]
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
			iTween.EaseType.easeInBack,
			"islocal",
			true
		}));
	}
}
