// Stand-in for the Flurry analytics plugin: only the members the game's scripts use; each call is
// recorded with its values, e.g. "flurry onstartLevel(3, 100, 100)".
using UnityEngine;

public static class FlurryManagerOSS
{
	static void R(string name, params object[] values) { EngineHost.Record("flurry " + name + "(" + string.Join(", ", values) + ")"); }

	public static void onGameStart() { R("onGameStart"); }
	public static void onstartLevel(int level, string battery, string health) { R("onstartLevel", level, battery, health); }
	public static void onloseLevel(int level, string reason, string battery, string health) { R("onloseLevel", level, reason, battery, health); }
	public static void onwinLevel(int level, string stars, string xp) { R("onwinLevel", level, stars, xp); }
	public static void firstControlSelected(string control) { R("firstControlSelected", control); }
	public static void controlChanges(string control) { R("controlChanges", control); }
	public static void startTutuorial() { R("startTutuorial"); }
	public static void finishTutorial() { R("finishTutorial"); }
	public static void enterTutorial() { R("enterTutorial"); }
	public static void firstForwardStep() { R("firstForwardStep"); }
	public static void firstBackwardStep() { R("firstBackwardStep"); }
	public static void firstTurningMove() { R("firstTurningMove"); }
	public static void firstParking() { R("firstParking"); }
	public static void openSettings(string from) { R("openSettings", from); }
	public static void openSounds(string from) { R("openSounds", from); }
	public static void openAchievements(string from) { R("openAchievements", from); }
	public static void openGarage() { R("openGarage"); }
	public static void openMoreGames() { R("openMoreGames"); }
	public static void enterShare() { R("enterShare"); }
	public static void fbShare() { R("fbShare"); }
	public static void twitterShare() { R("twitterShare"); }
	public static void emailShare() { R("emailShare"); }
	public static void rateUs() { R("rateUs"); }
	public static void muteMusic() { R("muteMusic"); }
	public static void unmuteMusic() { R("unmuteMusic"); }
	public static void muteSFX() { R("muteSFX"); }
	public static void unmuteSFX() { R("unmuteSFX"); }
	public static void upgradeHealth() { R("upgradeHealth"); }
	public static void upgradeBattery() { R("upgradeBattery"); }
	public static void viewUpgradePoints() { R("viewUpgradePoints"); }
	public static void viewRevives() { R("viewRevives"); }
	public static void getTwoUpgradePoints() { R("getTwoUpgradePoints"); }
	public static void getFiveUpgradePoints() { R("getFiveUpgradePoints"); }
	public static void getTenUpgradePoints() { R("getTenUpgradePoints"); }
	public static void buyTwoUpgradePoints() { R("buyTwoUpgradePoints"); }
	public static void buyFiveUpgradePoints() { R("buyFiveUpgradePoints"); }
	public static void buyTenUpgradePoints() { R("buyTenUpgradePoints"); }
	public static void OneVideoRevive() { R("OneVideoRevive"); }
	public static void TwoVideoRevive() { R("TwoVideoRevive"); }
	public static void getFiveRevives() { R("getFiveRevives"); }
	public static void getTenRevives() { R("getTenRevives"); }
	public static void buyFiveRevives() { R("buyFiveRevives"); }
	public static void buyTenRevives() { R("buyTenRevives"); }
	public static void xpLevelUp() { R("xpLevelUp"); }
	public static void xpUpgradeLater() { R("xpUpgradeLater"); }
	public static void xpUpgradeNow() { R("xpUpgradeNow"); }
}
