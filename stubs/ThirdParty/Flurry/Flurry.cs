// Stand-in for the Flurry Analytics Unity plug-in: each event is written to the log and kept in loggedEvents
// instead of being sent to Flurry's servers.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Flurry
{
	public static readonly List<string> loggedEvents = new List<string>();

	public static void LogEvent(string eventName)
	{
		LogEvent(eventName, null, false);
	}

	public static void LogEvent(string eventName, Dictionary<string, string> parameters)
	{
		LogEvent(eventName, parameters, false);
	}

	public static void LogEvent(string eventName, Dictionary<string, string> parameters, bool timed)
	{
		string line = "Flurry event " + eventName;
		if (parameters != null && parameters.Count > 0)
		{
			line += " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}";
		}
		if (timed)
		{
			line += " (timed)";
		}
		Debug.Log(line);
		loggedEvents.Add(eventName);
	}
}
