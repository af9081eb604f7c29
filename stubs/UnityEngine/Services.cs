// Stand-in for the Unity engine (headless): scenes, PlayerPrefs kept in a file, keys, application, audio that
// logs the clip played, screenshots as blank PNG files and the Social front of the sign-in service.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		static AsyncOperation s_Loading;

		public static Scene GetActiveScene ()
		{
			return new Scene { name = Engine.activeScene };
		}

		// Takes effect at the end of the frame.
		public static void LoadScene (string sceneName)
		{
			if (!Engine.scenes.ContainsKey (sceneName)) {
				Debug.LogError ("Scene '" + sceneName + "' not found");
				return;
			}
			Engine.pendingScene = sceneName;
		}

		// The progress runs by a tenth a frame up to 0.9, then the scene loads.
		public static AsyncOperation LoadSceneAsync (string sceneName)
		{
			s_Loading = new AsyncOperation { sceneName = sceneName };
			return s_Loading;
		}

		internal static void Tick ()
		{
			if (s_Loading == null)
				return;
			s_Loading.progress = Math.Min (0.9f, s_Loading.progress + 0.1f);
			if (s_Loading.progress >= 0.9f) {
				LoadScene (s_Loading.sceneName);
				s_Loading = null;
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }

		void Authenticate (Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }

		void ReportScore (long score, string board, Action<bool> callback);
	}
}

namespace UnityEngine
{
	public class AsyncOperation
	{
		internal string sceneName;
		public float progress;
	}

	public static class Social
	{
		/// <summary>
		/// Active starts null in this stub and must be set before localUser or ReportScore is used,
		/// while Unity supplies a default platform.
		/// </summary>
		public static SocialPlatforms.ISocialPlatform Active;

		public static SocialPlatforms.ILocalUser localUser
		{
			get { return Active.localUser; }
		}

		public static void ReportScore (long score, string board, Action<bool> callback)
		{
			Active.ReportScore (score, board, callback);
		}
	}

	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, string> s_Values;

		static Dictionary<string, string> Values
		{
			get {
				if (s_Values == null) {
					s_Values = new Dictionary<string, string> ();
					if (File.Exists (FileName))
						foreach (string line in File.ReadAllLines (FileName)) {
							int tab = line.IndexOf ('\t');
							s_Values [line.Substring (0, tab)] = line.Substring (tab + 1);
						}
				}
				return s_Values;
			}
		}

		internal static void Reload ()
		{
			s_Values = null;
		}

		static void Save ()
		{
			// Every SetString, SetInt and DeleteAll rewrites the whole file at once in this stub,
			// while Unity keeps changes in memory until PlayerPrefs.Save or quit.
			File.WriteAllLines (FileName, Values.Select (p => p.Key + "\t" + p.Value));
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			// A value stored by SetString that parses as an integer is returned here, while Unity
			// keeps the types apart and gives the default.
			return Values.TryGetValue (key, out string v) && int.TryParse (v, out int i) ? i : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			SetString (key, value.ToString ());
		}

		public static string GetString (string key, string defaultValue = "")
		{
			return Values.TryGetValue (key, out string v) ? v : defaultValue;
		}

		public static void SetString (string key, string value)
		{
			Values [key] = value;
			Save ();
		}

		public static void DeleteAll ()
		{
			Values.Clear ();
			Save ();
		}
	}

	public enum KeyCode
	{
		None, Space, Return, Escape,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();

		// The start program's key press: down in the next frame only.
		public static void Press (KeyCode key)
		{
			keysDown.Add (key);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return keysDown.Contains (key);
		}
	}

	public static class Application
	{
		public static void OpenURL (string url)
		{
			// This stub only logs the URL, while Unity opens it in the browser.
			Debug.Log ("Open URL: " + url);
		}

		public static void CaptureScreenshot (string filename, int superSize)
		{
			int w = Screen.width * superSize, h = Screen.height * superSize;
			using (var file = File.Create (filename))
				new ImageWriter ().WritePng (new byte[w * h * 3], w, h, StbImageWriteSharp.ColorComponents.RedGreenBlue, file);
			Debug.Log ("Screenshot: " + filename + " " + w + "x" + h);
		}
	}

	public class AudioClip : Object
	{
		public AudioClip (string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play ()
		{
			Debug.Log ("Sound: " + (clip ? clip.name : "none"));
		}

		public void PlayOneShot (AudioClip clip, float volumeScale = 1f)
		{
			Debug.Log ("Sound: " + (clip ? clip.name : "none"));
		}
	}

	public enum TextureFormat
	{
		RGB24
	}

	public class Texture2D : Object
	{
		int m_Width, m_Height;
		byte[] m_Pixels;

		public Texture2D (int width, int height, TextureFormat format, bool mipChain, bool linear)
		{
			m_Width = width;
			m_Height = height;
			m_Pixels = new byte[width * height * 3];
		}

		public bool LoadImage (byte[] data)
		{
			try {
				ImageResult image = ImageResult.FromMemory (data, StbImageSharp.ColorComponents.RedGreenBlue);
				m_Width = image.Width;
				m_Height = image.Height;
				m_Pixels = image.Data;
				return true;
			} catch (Exception) {
				return false;
			}
		}

		/// <summary>
		/// Apply does nothing in this stub, while Unity uploads the pixel data to the GPU.
		/// </summary>
		public void Apply ()
		{
		}

		public byte[] EncodeToJPG (int quality)
		{
			using (var stream = new MemoryStream ()) {
				new ImageWriter ().WriteJpg (m_Pixels, m_Width, m_Height, StbImageWriteSharp.ColorComponents.RedGreenBlue, stream, quality);
				return stream.ToArray ();
			}
		}
	}
}
