/*
 * Spawns an enemy at a random child spawn point once more than spawnRate seconds of physics time
 * have passed since the last spawn. Each enemy gets a random speed between minSpeed and maxSpeed
 * and the shared target. Start replaces any assigned spawnPoints with the children. With
 * alertPrefab set, the enemy starts inactive and an alert icon at the same spot activates it
 * later.
 */
using UnityEngine;

public class EnemyGenerator : MonoBehaviour 
{
	public GameObject enemyPrefab;
	public GameObject alertPrefab;
	public GameObject target;

	public Transform[] spawnPoints;

	public float spawnRate = 1f;
	public float minSpeed = 1f;
	public float maxSpeed = 1.6f;

	float time;
	float lastSpawn;

	void Start()
	{
		// Recupera todos os pontos
		spawnPoints = new Transform[transform.childCount];
		
		for (int i = 0; i < transform.childCount; ++i)
		{
			spawnPoints[i] = transform.GetChild(i).transform;
		}
	}

	void FixedUpdate()
	{
		time += Time.fixedDeltaTime;

		if (time - lastSpawn > spawnRate)
		{
			lastSpawn = time;

			int index = Random.Range(0, spawnPoints.Length);

			Transform point = spawnPoints[index];

			GameObject go = (GameObject) Instantiate(enemyPrefab, point.position, point.rotation);

			go.GetComponent<TurnAndFollowBehaviour>().speed = Random.Range(minSpeed, maxSpeed);
			go.GetComponent<TurnAndFollowBehaviour>().target = target;
			go.transform.parent = transform.parent;

			if (alertPrefab != null)
			{
				GameObject alert = (GameObject) Instantiate(alertPrefab, point.position, Quaternion.identity);

				alert.transform.parent = transform.parent;
				go.SetActive(false);
				alert.GetComponent<EnemyAlertIcon>().enemy = go;
			}
		}
	}
}
