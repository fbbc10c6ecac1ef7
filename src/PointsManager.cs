using UnityEngine;

public class PointsManager : MonoBehaviour
{
	public static PointsManager instance;
	public int points;
	public bool playerIsDead;

	void Awake()
	{
		instance = this;
	}

	public void AddPoints(int value)
	{
		points += value;
	}
}
