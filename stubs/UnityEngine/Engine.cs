// Stand-in for the Unity engine (UnityEngine), a plain replacement: maths, camera, input, physics,
// assets, sound, saved data, the log and Social, as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one => new Vector3(1, 1, 1);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public override string ToString() => "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ")";
	}

	/// <summary>Only the Euler angles are kept.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity => new Quaternion();

		public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
	}

	public enum Space
	{
		World,
		Self
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;

		public const float Deg2Rad = PI / 180;

		public static float Round(float f) => (float)Math.Round(f);

		public static int RoundToInt(float f) => (int)Math.Round(f);

		public static float Sqrt(float f) => (float)Math.Sqrt(f);

		public static float Sin(float f) => (float)Math.Sin(f);

		public static float Cos(float f) => (float)Math.Cos(f);

		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
	}

	public static class Random
	{
		internal static System.Random rng = new System.Random();

		/// <summary>max is excluded.</summary>
		public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);

		/// <summary>max is included.</summary>
		public static float Range(float min, float max) => min + (max - min) * (float)(rng.Next(0x1000001) / (double)0x1000000);
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>The nearest box (smallest z) under the ray, which runs along z.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			// Unlike Unity, which casts along the ray's direction against real collider shapes,
			// this stub ignores the direction and only tests whether the origin's x and y fall
			// inside each active box.
			Collider c = Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>())
				.Where(b => b.Covers(ray.origin.x, ray.origin.y)).OrderBy(b => b.transform.position.z).FirstOrDefault();
			hitInfo = new RaycastHit { collider = c, point = c == null ? new Vector3() : new Vector3(ray.origin.x, ray.origin.y, c.transform.position.z) };
			return c != null;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		static Camera found;

		/// <summary>
		/// Unity's Camera.main takes an enabled camera tagged MainCamera; this stub takes the first
		/// active object's camera, whatever its tag.
		/// </summary>
		public static Camera main => found != null && found.gameObject.activeInHierarchy ? found
			: found = Host.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		/// <summary>The orthographic view: a screen point becomes a ray through that point of the world.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float h = orthographicSize * 2, w = h * Screen.width / Screen.height;
			Vector3 p = transform.position;
			return new Ray(new Vector3(p.x + (position.x / Screen.width - 0.5f) * w, p.y + (position.y / Screen.height - 0.5f) * h, p.z), new Vector3(0, 0, 1));
		}
	}

	public static class Screen
	{
		public static int width => Host.width;

		public static int height => Host.height;
	}

	public static class Input
	{
		public static Vector3 mousePosition => Host.mouse;

		/// <summary>
		/// Only button 0 can be down here, while Unity also reports the other buttons.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && Host.mouseDown;
	}

	public static class Application
	{
		public static int targetFrameRate;

		/// <summary>The scene changes at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Host.levelToLoad = name;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>Kept in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

		/// <summary>
		/// Unity writes the prefs to disk here; this stub does nothing.
		/// </summary>
		public static void Save()
		{
		}

		public static void DeleteAll()
		{
			prefs.Clear();
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;

		public void Play()
		{
			// Unity starts the clip's sound; this stub only sets isPlaying.
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		/// <summary>
		/// Unity plays the clip at that point; this stub ignores the call.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	/// <summary>Forwards to Social.Active.</summary>
	public static class Social
	{
		public static ISocialPlatform Active { get; set; }

		public static ILocalUser localUser => Active.localUser;

		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);

		public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }

		void ReportScore(long score, string board, Action<bool> callback);

		void ReportProgress(string achievementID, double progress, Action<bool> callback);

		void ShowLeaderboardUI();
	}

	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}
}
