/// <summary>
/// The action a UIBtn_Control button runs, one per case of UIBtn_Control.ExecuteEvent.
/// </summary>
public enum ui_events
{
	SelectAction,
	Home,
	LevelSelect,
	Play,
	StartMission,
	ExitLevel,
	Replay,
	Pause,
	Resume,
	Controls,
	Garage,
	Settings,
	DebugLevels,
	PlayNextLevel,
	Volume,
	ResetLevels,
	RestartConfirm,
	Share,
	StaticTutorial,
	UpgradeHealth,
	UpgradeBattery,
	BuyUpgrade,
	BuyUpgradeClose,
	BuyRevive,
	BuyReviveClose,
	Purchase2UpgradePoints,
	Purchase5UpgradePoints,
	Purchase10UpgradePoints,
	Purchase1Revive,
	Purchase2Revives,
	Purchase5Revives,
	Purchase10Revives,
	SettingsfromPauseScreen,
	SettingsfromEndScreen,
	VolumeFromPauseMenu,
	ShareViaFB,
	ShareViaTwitter,
	ShareViaEmail,
	AchievementsFromSettings,
	AchievementsFromEndScreen,
	MoreGames,
	RateUs,
	LevelUpLater,
	GarageFromLevelUp,
	BackfromSettings,
	ControlsFromPauseMenu,
	SettingsfromGarage,
	GarageFromSettings,
	BackfromGarage,
	GarageFromEndScreen,
	FreeUpgrade,
	RateUsNotNow,
	QuitYes,
	QuitNo
}

/// <summary>
/// What the device back button does on a screen with UIHomeAndBack.
/// </summary>
public enum ui_events_onbackbuttonpressed
{
	SelectAction,
	onSettings,
	onGarage,
	onLevelSelect,
	onStartup,
	onLevelEnd
}

/// <summary>
/// What the device back button does on the intro screen (UIHomeAndBackOnStart).
/// </summary>
public enum ui_events_onbackbuttonpressedonstart
{
	SelectAction,
	onStartup
}

/// <summary>
/// The analytics event a Flurry_Events object sends when it starts.
/// </summary>
public enum flurry_events
{
	SelectAction,
	onGameStart,
	onstartLevel,
	onloseLevel,
	onwinLevel,
	openGarage,
	onNextButtonLoad,
	onFreeUpgradeButtonLoad,
	onLevelSelectLoad,
	onControlandSettingsLoad
}

/// <summary>
/// What a ParkingTrigger checks before a spot counts as parked.
/// </summary>
public enum parkingTypes
{
	inBounds,
	inAligned,
	Both,
	none
}
