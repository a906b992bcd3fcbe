/*
 * Rewrites the gold and cash labels every frame from GameLogicMgr. A setter does nothing if its
 * label is unassigned.
 */
using UnityEngine;
using UnityEngine.UI;
using uTools;

public class UIPlayShowMoney : MonoBehaviour
{
	public 	Text	textGold, textCash;

	public void SetGold(string _str)
	{
		if(null == textGold) return;
		textGold.text = _str;
	}

	public void SetCash(string _str)
	{
		if(null == textCash) return;
		textCash.text = _str;
	}

	void Update()
	{
		SetGold(XcSingleton<GameLogicMgr>.Instance.getGold.ToString());
		SetCash(XcSingleton<GameLogicMgr>.Instance.getCash.ToString());

	}
}
