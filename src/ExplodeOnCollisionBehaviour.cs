/*
 * On any 2D collision, spawns explosionPrefab at this pose beside it and destroys this object.
 */
using UnityEngine;

public class ExplodeOnCollisionBehaviour : MonoBehaviour 
{
	public GameObject explosionPrefab;

	void OnCollisionEnter2D(Collision2D coll) 
	{
		GameObject go = (GameObject) Instantiate(explosionPrefab, transform.position, transform.rotation);

		go.transform.parent = transform.parent;
		Destroy(gameObject);
	}
}
