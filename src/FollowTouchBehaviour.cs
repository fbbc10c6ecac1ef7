/*
 * Sets the inherited follow target to the touched world point, creating the target object on first
 * touch and reactivating it on each touch.
 */
using UnityEngine;

public class FollowTouchBehaviour : TurnAndFollowBehaviour
{
	public float targetMinDistance = 5f;

	void OnTouch(Vector2 position)
	{
		OnTouchStart(position);
	}

	void OnTouchStart(Vector2 position)
	{
		if (target == null)
		{
			target = new GameObject();
			target.name = "Target";
			target.transform.parent = transform.parent;
		}
		
		target.SetActive(true);
		
		Vector3 targetGlobalPosition = Camera.main.ScreenToWorldPoint(position);
		targetGlobalPosition.z = transform.position.z;
		
		Vector3 targetDirection = targetGlobalPosition - transform.position;
		
		// Near points are pushed targetMinDistance further along the same line: 2 units away with
		// minimum 5 becomes 7.
		if (targetDirection.magnitude > 0.000001f && targetDirection.magnitude < targetMinDistance)
		{
			targetGlobalPosition += targetDirection * targetMinDistance/ targetDirection.magnitude;
		}

		target.transform.position = targetGlobalPosition;
	}
}
