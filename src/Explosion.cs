/*
 * Shrinks linearly from size to nothing over duration seconds, passes its damage to whatever it
 * hits, and on start scores a point or marks the player dead. Static fields shared by all
 * explosions throttle the sound and let the newest one decide when a death becomes game over.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
{
	public int damage = 10;
	public float size = 2f;
	public bool playerExplosion;

	float time;
	float duration = 0.4f;

	protected static Explosion lastExplosion;
	protected static float lastExplosionSoundTime;

	void OnLevelWasLoaded(int level)
	{
		lastExplosionSoundTime = 0;
	}

	void Start()
	{
		// A stored time ahead of now is stale, left over from an earlier scene.
		if (Time.timeSinceLevelLoad - lastExplosionSoundTime > 0.002f || lastExplosionSoundTime > Time.timeSinceLevelLoad)
		{
			if (audio != null)
			{
				lastExplosionSoundTime = Time.timeSinceLevelLoad;
				audio.Play();
			}
		}

		lastExplosion = this;
		transform.localScale = Vector3.one * size * (duration - time) / duration;

		if (PointsManager.instance != null)
		{
			if (playerExplosion)
			{
				PointsManager.instance.playerIsDead = true;
			}
			else
			{
				PointsManager.instance.AddPoints(1);
			}
		}
	}

	void FixedUpdate()
	{
		transform.localScale = Vector3.one * size * (duration - time) / duration;

		time += Time.fixedDeltaTime;
		if (time > duration)
		{
			Destroy(gameObject);

			// Only the newest explosion finishing ends the game, letting overlapping explosions
			// play out.
			if (this == lastExplosion || lastExplosion == null)
			{
				lastExplosion = null;

				if (PointsManager.instance != null && PointsManager.instance.playerIsDead)
				{
					Aldeno.GameStatusManager.main.Status = Aldeno.GameStatus.GameOver;
				}
			}
		}
	}

	void OnCollisionEnter2D(Collision2D coll)
	{
		coll.gameObject.SendMessage("OnDamage", damage, SendMessageOptions.DontRequireReceiver);
	}
}
