/*
 * Destroys its object on Awake when the running platform's flag is off: android, ios for iPhone
 * player, or others for anything else, editor included.
 */
using UnityEngine;

public class EnabledByPlatform : MonoBehaviour 
{
	public bool android = true;
	public bool ios = true;
	public bool others = true;

	void Awake()
	{
		if (!others && Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
			Object.Destroy(gameObject);

		if (!android && Application.platform == RuntimePlatform.Android)
			Object.Destroy(gameObject);

		if (!ios && Application.platform == RuntimePlatform.IPhonePlayer)
			Object.Destroy(gameObject);
	}
}
