using System.Globalization;
using System.Text.RegularExpressions;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void IntroFadesInSignsInStartsAdsAndOpensCarSelect ()
	{
		Start ();
		string first = Run ("wait 0.5\nscreen");
		Assert.Contains ("Text IntroText: Spinner Arena (alpha 0.16)", first);
		Assert.True (PlayGamesPlatform.Instance.IsAuthenticated ());
		Assert.Contains ("Appodeal: initialised", first);
		// Still no menu at 1.9 s, but it has loaded by 2.1 s.
		Assert.DoesNotContain ("MainMenu", Run ("wait 1.4"));
		string menu = Run ("wait 0.2\nscreen");
		Assert.Contains ("Scene loaded: MainMenu", menu);
		Assert.Contains ("Button Play: can be tapped", menu);
		Assert.DoesNotContain ("TitleText", menu);
	}

	[Fact]
	public void BrowsingShowsLevelsOfOwnedCarsAndTheLockerOfLockedOnes ()
	{
		// A Cars entry is a name, then five '|'-separated levels ending in '#': attack first,
		// speed third, rotation fifth.
		Menu ("Cars=Spinner1|2|0|0|0|0#");
		string first = Run ("screen");
		Assert.Contains ("Image attackLevel2: LevelOn", first);
		Assert.DoesNotContain ("Button Prev", first);
		Assert.DoesNotContain ("Special", first);
		string locked = Run ("tap Next\ntap Next\nscreen");
		Assert.Contains ("Image CarIcon: Spinner3Side", locked);
		Assert.Contains ("Text Special: -25% damage taken", locked);
		Assert.Contains ("Image attackLevel2: LevelOff", locked);
		Assert.DoesNotContain ("Button Next", locked);
		Assert.Contains ("Button Prev", locked);
	}

	[Fact]
	public void BrowsingSelectsTheOwnedCarShownAndFallsBackOnALockedOne ()
	{
		// Spinner2 is not owned, so the first Next keeps Spinner1 selected.
		Menu ("Cars=Spinner1|0|0|0|0|0#Spinner3|0|0|0|0|0#");
		Run ("tap Next");
		Assert.Equal ("Spinner1", PlayerData.Instance.selectCar);
		Run ("tap Next");
		Assert.Equal ("Spinner3", PlayerPrefs.GetString ("SelectCar"));
		Run ("tap Prev\ntap Prev");
		Assert.Equal ("Spinner1", PlayerData.Instance.selectCar);
	}

	[Fact]
	public void NameIsSavedAndShownInTheMatchAndEmptyBecomesPlayer ()
	{
		Menu ();
		// An empty name is saved as "Player".
		Run ("type Name");
		Assert.Equal ("Player", PlayerPrefs.GetString ("PlayerName"));
		Run ("type Name Bob");
		Assert.Contains ("Text PlayerName: Bob", Run ("tap Play\nwait 1.5\nscreen"));
	}

	[Fact]
	public void BuyingACarPaysOwnsSelectsAndSavesIt ()
	{
		// The car costs 500, leaving 600 - 500 = 100.
		Menu ("Money=600");
		string form = Run ("tap Next\ntap Buy\nscreen");
		Assert.Contains ("Text CarCost: 500", form);
		Assert.DoesNotContain ("CarYes", Run ("tap CarNo\nscreen"));
		string bought = Run ("tap Buy\ntap CarYes\nscreen");
		Assert.Contains ("Text Coins: 100", bought);
		Assert.DoesNotContain ("Special", bought);
		Assert.Equal ("Spinner2", PlayerPrefs.GetString ("SelectCar"));
		Assert.Contains ("Spinner2|0|0|0|0|0#", PlayerPrefs.GetString ("Cars"));
		Assert.Equal (100, PlayerPrefs.GetInt ("Money"));
	}

	[Fact]
	public void TooFewCoinsForACarOrAnUpgradeOpensTheAdOffer ()
	{
		Menu ("Money=10");
		Assert.Contains ("You need : 490 coins.", Run ("tap Next\ntap Buy\nscreen"));
		Assert.DoesNotContain ("CarYes", Run ("screen"));
		// The first attack upgrade costs 20, so 10 coins are 10 short.
		Assert.Contains ("You need : 10 coins.", Run ("tap AdNo\ntap Prev\ntap PlusAttack\nscreen"));
		Assert.DoesNotContain ("BuyYes", Run ("screen"));
	}

	[Fact]
	public void UpgradePaysRaisesTheLevelAndSaves ()
	{
		Menu ("Cars=Spinner1|0|0|2|0|0#");
		string form = Run ("tap PlusSpeed\nscreen");
		Assert.Contains ("Text BuyInfo: Speed, level: 3", form);
		// With no Money saved the player has 200, and 200 - 80 = 120.
		Assert.Contains ("Text BuyCost: Upgrade cost: 80 coins", form);
		string done = Run ("tap BuyYes\nscreen");
		Assert.Contains ("Text Coins: 120", done);
		Assert.Contains ("Image speedLevel3: LevelOn", done);
		Assert.Equal ("Spinner1|0|0|3|0|0#", PlayerPrefs.GetString ("Cars"));
	}

	[Fact]
	public void AtLevelFiveThePlusHides ()
	{
		Menu ("Money=1000", "Cars=Spinner1|4|0|0|0|0#");
		// Level 4 to 5 costs 1000 - 800 = 200; at level 5 the plus button goes away.
		Assert.DoesNotContain ("PlusAttack", Run ("tap PlusAttack\ntap BuyYes\nscreen"));
		Assert.Equal (800, PlayerPrefs.GetInt ("Money"));
	}

	[Fact]
	public void AdPaysTheRewardDoublesTheNextAndLocksTheOffer ()
	{
		// The ad lock is written under one culture and read under another further down.
		CultureInfo.CurrentCulture = new CultureInfo ("fi-FI");
		Menu ("Money=0");
		Assert.Contains ("Watch video and get 100 coins?", Run ("tap PlusHp\nscreen"));
		string paid = Run ("tap AdYes\nscreen");
		Assert.Contains ("Appodeal: show rewarded video", paid);
		Assert.Contains ("Text Coins: 100", paid);
		// The next reward is doubled, from 100 to 200.
		Assert.Equal (200, PlayerPrefs.GetInt ("MoneyAds"));
		string locked = Run ("tap Next\ntap Buy\nwait 0.1\nscreen\ntap AdYes");
		// A second may pass during the wait, so either value is accepted.
		Assert.Matches ("Text AdTime: (300|299) s", locked);
		Assert.Contains ("AdYes cannot be tapped", locked);
		Assert.DoesNotContain ("AdNo", Run ("tap AdNo\nscreen"));
		// The phone's language changes: the lock stays.
		CultureInfo.CurrentCulture = new CultureInfo ("en-US");
		Menu ("Money=0");
		Assert.Contains ("AdYes cannot be tapped", Run ("tap PlusHp\ntap AdYes"));
		// The reward stops doubling before it overflows.
		Menu ("Money=0", "MoneyAds=1677721600", "TimeLockAd=");
		Run ("tap PlusHp\ntap AdYes");
		Assert.Equal (1677721600, PlayerPrefs.GetInt ("Money"));
		Assert.Equal (1677721600, PlayerPrefs.GetInt ("MoneyAds"));
	}

	[Fact]
	public void CaseOpensGivesCoinsAndCountsDownSixHoursAcrossARestart ()
	{
		// The case is opened under fi-FI and its timer is read after a restart under en-US.
		CultureInfo.CurrentCulture = new CultureInfo ("fi-FI");
		Menu ();
		Assert.Contains ("Text CaseTimer: Open!", Run ("screen"));
		string open = Run ("tap Case\nwait 0.2\nscreen\nwait 0.5\nscreen");
		Assert.Matches ("Image CaseImage: CaseOpen[2-4]", open);
		Assert.Contains ("Text CaseTimer: Get 100 coins", open);
		Assert.Contains ("Image CaseCoins: Coins", open);
		Assert.Contains ("Text Coins: 300", Run ("tap Case\nscreen"));
		CultureInfo.CurrentCulture = new CultureInfo ("en-US");
		Menu ();
		// Six hours less the restart time, so the last second may already have passed.
		Assert.Matches ("Text CaseTimer: 05:59:(59|58)", Run ("wait 0.4\nscreen"));
		// Tapping while it counts down pays nothing.
		Assert.Contains ("Text Coins: 300", Run ("tap Case\nwait 1\nscreen"));
	}

	[Fact]
	public void LanguageSwitchesLabelsCaseNetAndTheMatchFollows ()
	{
		Menu ();
		string ru = Run ("tap Settings\ntap Ru\ntap Back\nscreen");
		Assert.Contains ("Text PlayLabel: Играть", ru);
		Assert.Contains ("Text CaseTimer: Открыть!", ru);
		Assert.Contains ("Text NetText: Мультиплеер: да", ru);
		// The language choice survives a restart and is used in the match.
		Menu ();
		Assert.Contains ("Text PlayLabel: Играть", Run ("screen"));
		Assert.Contains ("Text HelpText: Нажми для поворота", Run ("tap Play\nwait 1.5\nscreen"));
		Menu ();
		Assert.Contains ("Text PlayLabel: Play", Run ("tap Settings\ntap Eng\ntap Back\nscreen"));
	}

	[Fact]
	public void SettingsOpenAndBackAndSoundOffIsKept ()
	{
		Menu ();
		string settings = Run ("tap Settings\nscreen");
		Assert.Contains ("Button SoundOff", settings);
		Assert.DoesNotContain ("Button Play", settings);
		Assert.DoesNotContain ("Sound:", Run ("tap SoundOff\ntap Back\nscreen"));
		Assert.Contains ("Button Play", Run ("screen"));
		// Sound off stays off after a restart and in the match.
		Assert.DoesNotContain ("Sound:", Menu () + Run ("tap Play\nwait 1.5"));
		Menu ();
		Run ("tap Settings\ntap SoundOn");
		Assert.Contains ("Sound: Button", Run ("tap Back"));
	}

	[Fact]
	public void LeaderboardsShowTheReportedScores ()
	{
		Menu ("AllMoney=700");
		string boards = Run ("tap Settings\ntap LeaderAll\ntap LeaderRecord");
		Assert.Contains ("Leaderboard LEADERBOARD_ALL_ID: 700", boards);
		Assert.Contains ("Leaderboard LEADERBOARD_RECORD_ID: no scores", boards);
	}

	[Fact]
	public void BannerShowsInTheMenuUntilShownAndHidesForTheMatch ()
	{
		string intro = Menu ();
		// Across the intro and five more seconds, the banner is shown only once.
		Assert.Single (Regex.Matches (intro + Run ("wait 5"), "show banner"));
		Assert.True (AdManager.Instance.isBannerShow);
		Assert.Contains ("Appodeal: hide banner", Run ("tap Play"));
	}

	[Fact]
	public void PlayTakesTheCarRunsTheLoaderAndOpensTheMatch ()
	{
		Menu ("Cars=Spinner1|1|2|3|4|5#");
		string play = Run ("tap Play\nwait 0.3\nscreen");
		Assert.Contains ("Sound: Start", play);
		Assert.DoesNotContain ("Loader", play);
		string loading = Run ("wait 0.2\nscreen");
		Assert.Contains ("Text LoadText: Loading...", loading);
		// The fill is checked only while loading, from 0.10 to 0.80.
		Assert.Matches ("Image LoadBar: Bar \\(fill 0\\.[1-8]0\\)", loading);
		Assert.Contains ("Scene loaded: Game", Run ("wait 0.5"));
		// The selected car's levels come from its saved Cars entry.
		Assert.Equal (3, BridgeData.Instance.selectedCar.speedLevel);
		Assert.Equal (5, BridgeData.Instance.selectedCar.rotationLevel);
	}
}
