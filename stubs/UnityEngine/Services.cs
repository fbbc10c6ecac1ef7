// Stand-in for the Unity engine: input, time, levels, settings, drawing and the web.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static List<Touch> touches = new List<Touch>();
		public static bool[] mouseButtons = new bool[3];
		internal static bool[] lastMouseButtons = new bool[3];
		public static Vector3 mousePosition;
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetMouseButton(int button)
		{
			return mouseButtons[button];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return mouseButtons[button] && !lastMouseButtons[button];
		}

		public static bool GetMouseButtonUp(int button)
		{
			return !mouseButtons[button] && lastMouseButtons[button];
		}

		public static float GetAxis(string axisName)
		{
			return axes.GetValueOrDefault(axisName);
		}
	}

	public static class Time
	{
		public static float deltaTime, fixedDeltaTime = 0.02f, timeSinceLevelLoad;
	}

	public static class Screen
	{
		public static int width = 640, height = 960;
	}

	public static class Application
	{
		public static RuntimePlatform platform;

		// The level loads at the end of the frame, built by the host
		public static void LoadLevel(string name)
		{
			Engine.nextLevel = name;
		}
	}

	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.json";

		static Dictionary<string, string> Read()
		{
			return File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Read().GetValueOrDefault(key, defaultValue);
		}

		public static void SetString(string key, string value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value;
			File.WriteAllText(path, JsonSerializer.Serialize(prefs));
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return int.Parse(GetString(key, defaultValue.ToString()));
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}
	}

	public class GUIStyle
	{
		public int fontSize;
		public Vector2 contentOffset;
	}

	// Records the labels that each frame draws, for the host to print
	public static class GUI
	{
		public static List<string> labels = new List<string>();

		public static void Label(Rect position, string text, GUIStyle style = null)
		{
			labels.Add(text);
		}
	}

	public static class Debug
	{
		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}
	}

	public class WWWForm
	{
		List<string> fields = new List<string>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(Uri.EscapeDataString(fieldName) + "=" + Uri.EscapeDataString(value));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}

		public byte[] data { get { return Encoding.UTF8.GetBytes(string.Join("&", fields)); } }
	}

	// Posts at once; a coroutine that yields it goes on in the next frame with the answer
	public class WWW
	{
		static HttpClient client = new HttpClient();
		public string text, error;

		public WWW(string url, byte[] postData, Hashtable headers)
		{
			HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new ByteArrayContent(postData) };
			foreach (DictionaryEntry header in headers)
				request.Headers.Add((string)header.Key, (string)header.Value);
			try
			{
				HttpResponseMessage response = client.Send(request);
				text = new StreamReader(response.Content.ReadAsStream()).ReadToEnd();
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (HttpRequestException e)
			{
				error = e.Message;
			}
		}
	}
}
