// Stand-in for the Umeng analytics SDK: the analytics service is not rebuilt; each call is
// printed.
public static class MobclickAgent
{
	public static void setLogEnabled(bool enabled) { Record("setLogEnabled(" + enabled + ")"); }

	public static void onEvent(string eventId) { Record("onEvent(" + eventId + ")"); }

	static void Record(string call)
	{
		System.Console.WriteLine("MobclickAgent." + call);
	}
}
