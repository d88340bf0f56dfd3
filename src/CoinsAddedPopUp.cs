using UnityEngine;

/// <summary>
/// Popup that shows how many coins were just added to "totalscore"; hidden until opened.
/// </summary>
public class CoinsAddedPopUp : MonoBehaviour
{
	public static CoinsAddedPopUp instance;

	public GUIText CoinsText;

	void Awake()
	{
		instance = this;
		gameObject.SetActive(false);
	}

	public void Open(int coins, AdManager.RewardDescType descType)
	{
		CoinsText.text = coins.ToString();
		gameObject.SetActive(true);
	}
}
