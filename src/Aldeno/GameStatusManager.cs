using UnityEngine;

namespace Aldeno
{
	public enum GameStatus
	{
		Playing,
		GameOver
	}

	public class GameStatusManager : MonoBehaviour
	{
		public static GameStatusManager main;
		public GameObject[] gameOverObjects;

		GameStatus status;

		public GameStatus Status
		{
			get
			{
				return status;
			}
			set
			{
				status = value;

				foreach (GameObject go in gameOverObjects)
				{
					go.SetActive(status == GameStatus.GameOver);
				}
			}
		}

		void Awake()
		{
			main = this;
		}
	}

}
