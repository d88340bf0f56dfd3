// Stand-in for the store (in-app purchases), not its code: a purchase answers unpaid and grants
// nothing. Only a test's own call sets answersPaid; then it answers as the store does on a paid
// purchase, through CallbacksController.InAppCallBacks.
using UnityEngine;

public class InAppController : MonoBehaviour
{
	public static InAppController instance;

	public string[] ConsumableProducts = { "consumable0", "consumable1", "consumable2", "consumable3", "consumable4" };
	public string[] NonConsumableProducts = { "nonconsumable0", "nonconsumable1", "nonconsumable2" };
	public bool answersPaid;

	void Awake()
	{
		instance = this;
	}

	public void Buy(string productId)
	{
		if (!answersPaid)
		{
			Debug.Log("InAppController: " + productId + " was not paid for");
			return;
		}
		CallbacksController.instance.InAppCallBacks(productId);
	}
}
