// Stand-in for the game's ad service (not its code): it prints the requests the screens make and
// hands purchases on to the store stand-in.
using System;
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public enum RewardType { Coins, DoubleCoins, Resume, WatchVideoAgain }
	public enum RewardDescType { WatchVideo }
	public enum PageType { LC, LF, LvlSelection }

	public static AdManager instance;

	public RewardType VideoRewardType;
	public int VideoRewardCoins;
	public int upgradeAdCount;
	/// <summary>The rate popup; LevelComplete's Next is ignored while it is open.</summary>
	public GameObject RatePopUp;

	void Awake()
	{
		instance = this;
	}

	public void RunActions(PageType page, int level, int score)
	{
		Debug.Log("AdManager: ad for page " + page + ", level " + level + ", score " + score);
	}

	public void ShowMoreGames()
	{
		Debug.Log("AdManager: more games page asked for");
	}

	public void BuyItem(int index, bool nonConsumable, Action callback)
	{
		InAppController store = InAppController.instance;
		store.Buy((nonConsumable ? store.NonConsumableProducts : store.ConsumableProducts)[index]);
	}
}
