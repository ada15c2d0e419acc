// Stand-in for the Prime31 Flurry plug-in: no analytics service, each call prints what it received.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class FlurryBinding
{
	public static void startSession (string apiKey)
	{
		Debug.Log("Flurry: session " + apiKey);
	}
	public static void logEvent (string eventName, bool isTimed)
	{
		Debug.Log("Flurry: event " + eventName);
	}
	public static void logEventWithParameters (string eventName, Dictionary<string, string> parameters, bool isTimed)
	{
		Debug.Log("Flurry: event " + eventName + " " + string.Join(", ", parameters.Select(pair => pair.Key + "=" + pair.Value)));
	}
}
