// Stand-in for the Unity engine, not the engine itself: time, randomness, device, log, saved preferences and
// serialization hooks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Every frame lasts a sixtieth of a second.</summary>
		public static float deltaTime { get; } = 1f / 60f;
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);

		public static Vector2 insideUnitCircle
		{
			get
			{
				var angle = Range(0f, 2f * MathF.PI);
				var radius = MathF.Sqrt(Range(0f, 1f));
				return new Vector2(radius * MathF.Cos(angle), radius * MathF.Sin(angle));
			}
		}
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier => Environment.MachineName;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	/// <summary>Kept in the file that PLAYERPREFS_FILE names, else only while the program runs.</summary>
	public static class PlayerPrefs
	{
		private static readonly string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
		private static readonly Dictionary<string, string> prefs = File.Exists(file)
			? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))
			: new Dictionary<string, string>();

		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var value) ? value : defaultValue;
		public static void SetString(string key, string value) => prefs[key] = value;

		public static void Save()
		{
			if (file != null)
				File.WriteAllText(file, JsonSerializer.Serialize(prefs));
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	public interface ISerializationCallbackReceiver
	{
		void OnBeforeSerialize();
		void OnAfterDeserialize();
	}
}
