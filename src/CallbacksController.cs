/*
 * Turns reward-ad results and store purchases into saved progress in PlayerPrefs. A scene object
 * registers itself as the shared instance on Awake, and ad and purchase code then call
 * VideoRewardCallback or InAppCallBacks on it. Rewards read their type and amount from
 * AdManager.instance, and product IDs are matched against the string arrays on
 * InAppController.instance. Coin totals live under the "totalscore" key, which both AddCoins and
 * the purchase branches read and increase.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CallbacksController : MonoBehaviour
{
    /// <summary>
    /// Assigned only in Awake, so it is null until an object has awoken, and the last object to
    /// wake replaces any earlier one.
    /// </summary>
    public static CallbacksController instance;

    void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Nothing is granted when isRewarded is false.
    /// </summary>
    public void VideoRewardCallback(bool isRewarded)
    {
        if (isRewarded)
        {
            switch (AdManager.instance.VideoRewardType)
            {
                case AdManager.RewardType.Coins:
                    Debug.Log("------ Give coins as reward");
                    // AddCoins runs with its default Coins reward type, so the coins are added
                    // without opening the popup.
                    AddCoins(AdManager.instance.VideoRewardCoins);
                    break;
                case AdManager.RewardType.DoubleCoins:
                    Debug.Log("----- Give Double coins as reward");
                    break;
                case AdManager.RewardType.Resume:
                    Debug.Log("----- Resume Game play");
                    break;
            }
        }
    }

    public void InAppCallBacks(string productID)
    {
        PlayerPrefs.SetString("NoAds", "true");

        // Consumable IDs are compared by exact, case-sensitive ordinal match in an else-if chain,
        // so only the first matching entry adds to totalscore; a match at index 1, for example,
        // adds 50000. ConsumableProducts needs at least five entries unless an earlier one
        // matches, or the indexing throws.
        if (string.Equals(productID, InAppController.instance.ConsumableProducts[0], System.StringComparison.Ordinal))
        {
            Debug.Log("Purchase Success product ID=" + productID);
            PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + 25000);
        }
        else if (string.Equals(productID, InAppController.instance.ConsumableProducts[1], System.StringComparison.Ordinal))
        {
            Debug.Log("Purchase Success product ID=" + productID);
            PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + 50000);
        }
        else if (string.Equals(productID, InAppController.instance.ConsumableProducts[2], System.StringComparison.Ordinal))
        {
            Debug.Log("Purchase Success product ID=" + productID);
            PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + 100000);
        }
        else if (string.Equals(productID, InAppController.instance.ConsumableProducts[3], System.StringComparison.Ordinal))
        {
            Debug.Log("Purchase Success product ID=" + productID);
            PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + 150000);
        }
        else if (string.Equals(productID, InAppController.instance.ConsumableProducts[4], System.StringComparison.Ordinal))
        {
            Debug.Log("Purchase Success product ID=" + productID);
            PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + 300000);
        }

        // This chain runs whatever the consumable chain found, so every ID is also tested against
        // the non-consumable list, which needs at least three entries unless an earlier one
        // matches.
        if (string.Equals(productID, InAppController.instance.NonConsumableProducts[0], System.StringComparison.Ordinal))
        {
            Debug.Log("Purchase Success product ID=" + productID);
            PlayerPrefs.SetString("NoAds", "true");
        }
        else if (string.Equals(productID, InAppController.instance.NonConsumableProducts[1], System.StringComparison.Ordinal))
        {
            Debug.Log("Purchase Success product ID=" + productID);
            // Unlocks by writing the string "false" to each flag from isDino2Lock through
            // isDino22Lock.
            PlayerPrefs.SetString("isDino2Lock", "false");
            PlayerPrefs.SetString("isDino3Lock", "false");
            PlayerPrefs.SetString("isDino4Lock", "false");
            PlayerPrefs.SetString("isDino5Lock", "false");
            PlayerPrefs.SetString("isDino6Lock", "false");
            PlayerPrefs.SetString("isDino7Lock", "false");
            PlayerPrefs.SetString("isDino8Lock", "false");
            PlayerPrefs.SetString("isDino9Lock", "false");
            PlayerPrefs.SetString("isDino10Lock", "false");
            PlayerPrefs.SetString("isDino11Lock", "false");
            PlayerPrefs.SetString("isDino12Lock", "false");
            PlayerPrefs.SetString("isDino13Lock", "false");
            PlayerPrefs.SetString("isDino14Lock", "false");
            PlayerPrefs.SetString("isDino15Lock", "false");
            PlayerPrefs.SetString("isDino16Lock", "false");
            PlayerPrefs.SetString("isDino17Lock", "false");
            PlayerPrefs.SetString("isDino18Lock", "false");
            PlayerPrefs.SetString("isDino19Lock", "false");
            PlayerPrefs.SetString("isDino20Lock", "false");
            PlayerPrefs.SetString("isDino21Lock", "false");
            PlayerPrefs.SetString("isDino22Lock", "false");
        }
        else if (string.Equals(productID, InAppController.instance.NonConsumableProducts[2], System.StringComparison.Ordinal))
        {
            Debug.Log("Purchase Success product ID=" + productID);
            // Stored as an int flag, unlike the string lock flags above.
            PlayerPrefs.SetInt("Dino2Unlocked", 1);
        }
    }


    public void AddCoins(int coins, AdManager.RewardDescType rewardDescType = AdManager.RewardDescType.WatchVideo, AdManager.RewardType rewardType = AdManager.RewardType.Coins)
    {
        // PlayerPrefs.GetInt returns 0 for an unset key, so the first reward counts up from zero.
        PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + coins);
        // The popup opens for any reward type other than WatchVideoAgain and Coins, such as
        // DoubleCoins; with the default arguments the coins are added silently.
        if (rewardType != AdManager.RewardType.WatchVideoAgain && rewardType != AdManager.RewardType.Coins)
        {
            CoinsAddedPopUp.instance.Open(coins, rewardDescType);
        }
    }
}
