/*
 * Posts a score to a ranking server as a signed form and hands the reply to a listener object.
 * Post, which the caller runs as a coroutine, builds the form from the score, installation id and
 * tick timestamp. It signs the encoded bytes with GenerateHash and sends them with identifying
 * headers. A successful reply starting with "-jb-" reaches the listener through SendMessage under
 * the given message name.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System;
using System.Security.Cryptography;

namespace Aldeno 
{

	public class QuickrankingManager 
	{
		static byte[] salt;
		public static string address = "http://quickranking.example";

		static QuickrankingManager()
		{
			salt = UTF8Encoding.UTF8.GetBytes("REPLACE_WITH_SALT");
		}

		public static IEnumerator PostScore(int score, GameObject listener)
		{
			return Post(score, listener, "OnRankingResponse", "/score/new");
		}

		public static IEnumerator Post(int score, GameObject listener, string message, string path)
		{
			WWWForm form = new WWWForm();
				
			form.AddField("score", score);
			form.AddField("installation-id", GuidManager.GetInstallationId());
			form.AddField("timestamp", System.DateTime.Now.Ticks.ToString());

			byte[] formData = form.data;

			Hashtable headers = new Hashtable();

			headers["installation-id"] = GuidManager.GetInstallationId();
			headers["application-id"] = "com.aldenogames.spacemissile";
			// The hash covers the exact bytes sent as the body, so the form must not change after
			// this point.
			headers["hash"] = GenerateHash(formData);
		
			WWW post = new WWW(address + path, formData, headers);


			yield return post;

			if (listener != null)
			{
				// Failed requests are only logged; successful replies lacking the four-character
				// prefix are dropped.
				if (post.error != null)
				{
					Debug.LogWarning("Error www: " + post.error);
				}
				else if (post.text != null && post.text.StartsWith("-jb-"))
				{
					listener.SendMessage(message, post.text.Substring(4));
				}
			
			}
		}

		public static string GenerateHash(byte[] formData)
		{
			MD5 md5 = MD5.Create();

			// Hash input is the form bytes followed by the salt; MD5's 16 bytes become 32
			// lowercase hex characters.
			byte[] data = new byte[formData.Length + salt.Length];

			
			System.Array.Copy(formData, 0, data, 0, formData.Length);
			System.Array.Copy(salt, 0, data, formData.Length, salt.Length);
			

			byte[] result = md5.ComputeHash(data);

			// Create a new Stringbuilder to collect the bytes
			// and create a string.
			StringBuilder sBuilder = new StringBuilder();

			// Loop through each byte of the hashed data 
			// and format each one as a hexadecimal string.
			for (int i = 0; i < result.Length; i++)
			{
				sBuilder.Append(result[i].ToString("x2"));
			}

			// Return the hexadecimal string.
			return sBuilder.ToString();
		}
	}

}
