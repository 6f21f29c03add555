using UnityEngine;

namespace CustomLogger
{
	public enum LogColor
	{
		white,
		Green
	}

	public enum LogPriority
	{
		veryLow,
		Low
	}

	public static class DebugLogger
	{
		/// <summary>
		/// Writes "Sender: message" through Debug.Log, inside the color's rich-text tag.
		/// </summary>
		public static void Log(object sender, string message, LogColor color = LogColor.white, LogPriority priority = LogPriority.Low)
		{
			var from = sender == null ? string.Empty : sender.GetType().Name + ": ";
			Debug.Log("<color=" + color.ToString().ToLower() + ">" + from + message + "</color>");
		}
	}
}
