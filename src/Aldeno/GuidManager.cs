using UnityEngine;

namespace Aldeno
{
	public class GuidManager
	{
		public static string GetInstallationId()
		{
			string id = PlayerPrefs.GetString("com.aldeno.spacemissile.installation.id", "");

			if (id.Length == 0)
			{
				id = System.Guid.NewGuid().ToString();
				PlayerPrefs.SetString("com.aldeno.spacemissile.installation.id", id);
			}

			return id;
		}
	}

}
