/*
 * Each physics step moves forward along local up at speed and, while the target is active, turns
 * toward it in the XY plane at up to rotationSpeed radians per second.
 */
using UnityEngine;

public class TurnAndFollowBehaviour : MonoBehaviour 
{
	public GameObject target;

	public float speed = 1f;
	public float rotationSpeed = 1f;

	// Use this for initialization
	void Start () 
	{

	}

	void FixedUpdate()
	{
		if (target != null && target.activeSelf)
		{
			Vector3 targetDirection = target.transform.position - transform.position;
			targetDirection.z = 0;
			
			// Landing exactly on the target deactivates it, ending steering.
			if (targetDirection.magnitude == 0)
			{
				target.SetActive(false);
			}
			else
			{
				float step = rotationSpeed*Time.deltaTime;
				Vector3 newDir = Vector3.RotateTowards(transform.up, targetDirection, step, 0.0F);
				newDir.z = 0;
				transform.rotation = Quaternion.FromToRotation(Vector3.up, newDir);
			}
		}
		
		transform.Translate(Vector3.up * speed * Time.fixedDeltaTime);
	}
}
