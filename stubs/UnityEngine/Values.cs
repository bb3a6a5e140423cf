// A plain stand-in for the Unity engine, with no rendering, physics or sound: values, time, input,
// stored settings and the other static members that the game's scripts call.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	/// <summary>Keeps the Euler angles it was made from; no rotation maths.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler (float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	public static class Time
	{
		/// <summary>The frame's time times timeScale.</summary>
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Input
	{
		/// <summary>True for the one frame after the host presses a key.</summary>
		public static bool anyKeyDown;
	}

	public static class Random
	{
		static readonly System.Random draw = new System.Random();
		public static int Range (int min, int max) { return draw.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log (object message) { Engine.Say("Debug.Log: " + message); }
	}

	public static class Application
	{
		public static void OpenURL (string url) { Engine.Say("Application opens " + url); }
	}

	/// <summary>Keeps its ints in a plain file, one key=value a line.</summary>
	public static class PlayerPrefs
	{
		public static string file = "PlayerPrefs.txt";
		static string[] Lines () { return File.Exists(file) ? File.ReadAllLines(file) : new string[0]; }
		public static int GetInt (string key, int defaultValue) {
			var line = Lines().FirstOrDefault(l => l.StartsWith(key + "="));
			return line == null ? defaultValue : int.Parse(line.Substring(key.Length + 1));
		}
		public static void SetInt (string key, int value) {
			File.WriteAllLines(file, Lines().Where(l => !l.StartsWith(key + "=")).Append(key + "=" + value));
		}
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public RequireComponent (Type requiredComponent) {}
	}
}
