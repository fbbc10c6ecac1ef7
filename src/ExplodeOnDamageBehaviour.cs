/*
 * Any OnDamage message, whatever its amount, spawns an optional explosion, destroys this object
 * and adds one point.
 */
using UnityEngine;

public class ExplodeOnDamageBehaviour : MonoBehaviour 
{
	public GameObject explosionPrefab;

	void OnDamage(int dmg)
	{
		if (explosionPrefab != null)
		{
			GameObject go = (GameObject) Instantiate(explosionPrefab, transform.position, transform.rotation);

			go.transform.parent = transform.parent;
		}

		Destroy(gameObject);

		PointsManager.instance.AddPoints(1);
	}
}
