// Stand-in for the Umeng analytics SDK: the analytics service is not rebuilt; each call is
// recorded and printed.
using System.Collections.Generic;

public static class MobclickAgent
{
	public static List<string> calls = new List<string>();

	public static void setLogEnabled(bool enabled) { Record("setLogEnabled(" + enabled + ")"); }

	public static void onEvent(string eventId) { Record("onEvent(" + eventId + ")"); }

	static void Record(string call)
	{
		calls.Add(call);
		System.Console.WriteLine("MobclickAgent." + call);
	}
}
