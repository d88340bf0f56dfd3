// Stand-in for the share service (not its code): it prints that a share was asked for.
using UnityEngine;

public class FacebookController : MonoBehaviour
{
	public static FacebookController instance;

	void Awake()
	{
		instance = this;
	}

	public void FBShare()
	{
		Debug.Log("FacebookController: share asked for");
	}
}
