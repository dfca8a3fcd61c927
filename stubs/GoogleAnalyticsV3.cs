// Stand-in for the Google Analytics plug-in: each call prints one line with what it was given.
using System;

public class GoogleAnalyticsV3
{
	public static GoogleAnalyticsV3 instance = new GoogleAnalyticsV3 ();

	public void StartSession ()
	{
		Console.WriteLine ("analytics: session started");
	}

	public void LogScreen (string title)
	{
		Console.WriteLine ("analytics: screen " + title);
	}

	public void LogEvent (string eventCategory, string eventAction, string eventLabel, long value)
	{
		Console.WriteLine ("analytics: event " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
	}
}
