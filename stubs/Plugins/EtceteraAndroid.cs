// Stand-in for the Etcetera Android plugin (alerts and the review prompt): only the members the
// game's scripts use; each call is recorded.
using UnityEngine;

public static class EtceteraAndroid
{
	public static void showAlert(string title, string message, string positiveButton)
	{
		EngineHost.Record("alert " + title + ": " + message + " [" + positiveButton + "]");
	}

	public static void askForReview(int launchesUntilPrompt, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message, bool isAmazonAppStore)
	{
		EngineHost.Record("review prompt " + title + ": " + message + " (" + launchesUntilPrompt + ", " + hoursUntilFirstPrompt + ", " + hoursBetweenPrompts + ", " + isAmazonAppStore + ")");
	}
}
