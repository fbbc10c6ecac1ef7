/*
 * Steers a sibling TurnAndFollowBehaviour by moving its target, creating one if needed, to this
 * object's position offset by the named joystick's axes each frame.
 */
using UnityEngine;

public class JoystickControlledBehaviour : MonoBehaviour 
{
	public string joystickName = "joystick 1";

	protected TurnAndFollowBehaviour turnAndFollowBehaviour;
	protected GameObject target;

	void Start()
	{
		turnAndFollowBehaviour = GetComponent<TurnAndFollowBehaviour>();

		if (turnAndFollowBehaviour.target == null)
		{
			target = new GameObject();
			target.name = "Target";
			target.transform.parent = transform.parent;
			turnAndFollowBehaviour.target = target;
		}
		target = turnAndFollowBehaviour.target;
	}

	void Update () 
	{
		// Axis names join joystickName directly to the suffix, e.g. "joystick 1Horizontal", and
		// must exist in the input settings.
		float x = Input.GetAxis(joystickName + "Horizontal");
		float y = Input.GetAxis(joystickName + "Vertical");

		target.transform.position = transform.position + new Vector3(x, y, 0);

		target.SetActive(true);
	}

	void OnGUI()
	{
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height), Input.GetAxis("Horizontal").ToString());
	}
}
