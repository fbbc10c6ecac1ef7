/*
 * After alertTime seconds of physics steps, activates its hidden enemy and destroys itself.
 */
using UnityEngine;

public class EnemyAlertIcon : MonoBehaviour 
{
	public float alertTime = 10f;
	public GameObject enemy;

	float time;

	void FixedUpdate()
	{
		time += Time.fixedDeltaTime;

		if (time > alertTime)
		{
			enemy.SetActive(true);
			Destroy(gameObject);
		}
	}

}
