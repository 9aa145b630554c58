/*
 * One row of the ranking list. Its string properties write to the rank, name, point and winning
 * labels, and each does nothing when its label is unassigned. A click on the player button reports
 * the row index, taken from the GameObject's name, through onPlayer. LoadNationIcon loads the
 * row's nation icon texture.
 */
using UnityEngine;

using System;


public class ColosseumRankingItemView : MonoBehaviour
{
	public Action<int> onPlayer;

	[SerializeField] private UIEventListener playerEvent;
	[SerializeField] UITexture nationIcon;
	[SerializeField] UILabel dispRank;
	[SerializeField] UILabel dispPlayer;
	[SerializeField] UILabel dispPoint;
	[SerializeField] UILabel dispWinning;

	public UIEventListener PlayerEvent
	{
		get { return playerEvent; }
		set { playerEvent = value; }
	}

	public string Rank
	{
		get { return dispRank != null ? dispRank.text : null; }
		set { if (dispRank != null) dispRank.text = value; }
	}

	public string PlayerName
	{
		get { return dispPlayer != null ? dispPlayer.text : null; }
		set { if (dispPlayer != null) dispPlayer.text = value; }
	}

	public string Point
	{
		get { return dispPoint != null ? dispPoint.text : null; }
		set { if (dispPoint != null) dispPoint.text = value; }
	}

	public string Winning
	{
		get { return dispWinning != null ? dispWinning.text : null; }
		set { if (dispWinning != null) dispWinning.text = value; }
	}

	void Awake()
	{
		if (playerEvent != null) {
			playerEvent.onClick += (GameObject _) => {
				if (onPlayer != null) {
					// The GameObject's name is parsed at click time and must be an integer such as
					// "7", or Int32.Parse throws.
					int index = Int32.Parse(name);
					onPlayer(index);
				}
			};
		}
	}

	//国籍画像読み込み
	public void LoadNationIcon(int nationId){
		// For example, nationId 3 loads "em_ic_900003.png".
		TextureLoader.Set(nationIcon, TextureUtil.Path.NATION_ICON, "em_ic_90000" + nationId + ".png");
	}
}
