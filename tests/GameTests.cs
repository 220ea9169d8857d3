/*
 * Drives the game through Host with text commands and checks the results in three places: lines
 * the game prints to the console (captured into a buffer), the live objects in Engine.Objects, and
 * what Host.Look reports as on screen. xUnit builds a fresh instance for each test, so the
 * constructor redirects output and starts the host before any command runs. Dispose runs after
 * every test and fails it if any printed line starts with "exception:". Helpers reduce tags, names
 * and positions to single objects or booleans, so each test reads as a timed script of waits,
 * clicks and key presses followed by assertions.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the scenes that the start builds, with the player's input as the start takes it,
/// and checks what the player would see or hear.
/// </summary>
public class GameTests : IDisposable
{
	/// <summary>
	/// Collects every line the game prints during one test; Lines and Count re-read the whole
	/// buffer on each call.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		// Console output is process-wide, which is why parallel runs are disabled for the
		// assembly. Redirecting before Host.Start keeps the startup lines, which the ads test
		// checks before any command is played.
		Console.SetOut(output);
		Host.Start(1);
	}

	/// <summary>No script threw.</summary>
	public void Dispose() => Assert.DoesNotContain(Lines, line => line.StartsWith("exception:"));

	/// <summary>
	/// Commands run in the order given, each as one Host.Run call, e.g. "wait 0.9", "click
	/// StartGame" or "key Escape".
	/// </summary>
	static void Play(params string[] commands)
	{
		foreach (string command in commands) Host.Run(command);
	}

	/// <summary>Frame by frame, until the line is printed.</summary>
	void PlayUntil(string line)
	{
		// Each pass advances 0.02 s, so the cap is 3000 × 0.02 = 60 s of game time. If the line
		// never appears, the loop ends and the assertion below fails. It also fails if the line
		// was printed more than once.
		for (int frame = 0; frame < 3000 && Count(line) == 0; frame++) Host.Run("wait 0.02");
		Assert.Equal(1, Count(line));
	}

	/// <summary>
	/// Empty entries are dropped, so a trailing newline adds no blank line.
	/// </summary>
	string[] Lines => output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);

	/// <summary>
	/// Matches whole lines exactly, not prefixes.
	/// </summary>
	int Count(string line) => Lines.Count(printed => printed == line);

	/// <summary>
	/// Only active objects count, so inactive pooled objects with the same tag are ignored.
	/// </summary>
	static GameObject[] Active(string tag) => Engine.Objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();

	/// <summary>
	/// Compares x and y within 0.01 and ignores z.
	/// </summary>
	static bool IsAt(GameObject go, float x, float y) =>
		Math.Abs(go.transform.position.x - x) < 0.01f && Math.Abs(go.transform.position.y - y) < 0.01f;

	/// <summary>
	/// Fails unless exactly one active object with the tag sits at the point.
	/// </summary>
	static GameObject At(string tag, float x, float y) => Assert.Single(Active(tag), go => IsAt(go, x, y));

	/// <summary>
	/// Throws if no object, or more than one, has the name.
	/// </summary>
	static string Shown(string name) => Engine.Objects.Single(o => o.name == name).GetComponent<Text>().text;

	static string State(GameObject human) => human.GetComponent<Animator>().currentState;

	[Fact]
	public void Menu_PlaysItsMusicAndSendsCarsInTurnToTheirExitsAndBackToThePool()
	{
		// At 0.9 s the menu music has started once and no car is out; at 1.1 s one left car is
		// out. Cars then alternate sides about every 2 s: right by 3.1 s, a second left by 5.1 s.
		Play("wait 0.9");
		Assert.Equal(1, Count("sound: EntranceBackgroundMusic"));
		Assert.Empty(Active("LeftCar").Concat(Active("RightCar")));
		Play("wait 0.2");
		GameObject first = Assert.Single(Active("LeftCar"));
		Assert.Empty(Active("RightCar"));
		Play("wait 2");
		Assert.Single(Active("RightCar"));
		Play("wait 2");
		Assert.Equal(2, Active("LeftCar").Length);
		Play("wait 9");
		// By 14.1 s the first car has reached (12, 6) and was deactivated there; its position is
		// kept after deactivation.
		Assert.True(IsAt(first, 12f, 6f));
		Assert.False(first.activeInHierarchy);
	}

	[Fact]
	public void Quit_EscapeInTheMenuQuits()
	{
		Play("key Escape");
		Assert.Equal(1, Count("quit"));
	}

	[Fact]
	public void StartGame_LoadsTheLevelWithItsMusicAndSpawnsOnBothSides()
	{
		// Six seconds after the click the level scene is loaded, with its music only, and every
		// side has both cars and humans.
		Play("click StartGame", "wait 6.1");
		Assert.Equal("Level_Scene", Application.loadedLevelName);
		string screen = Host.Look();
		Assert.Contains("playing: GameBackgroundMusic", screen);
		Assert.DoesNotContain("playing: EntranceBackgroundMusic", screen);
		Assert.All(new[] { "LeftCar", "RightCar", "LeftHuman", "RightHuman" }, tag => Assert.NotEmpty(Active(tag)));
	}

	[Fact]
	public void CarQueue_TakesTheLowestFreeWaypointsMovesUpAndTheFrontCarGoesOnlyOnCommand()
	{
		// After 25 s four left cars fill the waypoints, each 1.2 further left and 0.6 higher than
		// the one ahead. The front car has not moved 3 s later, because no go command was given.
		Play("click StartGame", "wait 25");
		Assert.Equal(4, Active("LeftCar").Length);
		GameObject front = At("LeftCar", -3.2f, 0.3f), second = At("LeftCar", -4.4f, 0.9f);
		GameObject third = At("LeftCar", -5.6f, 1.5f), fourth = At("LeftCar", -6.8f, 2.1f);
		Play("wait 3");
		Assert.True(IsAt(front, -3.2f, 0.3f));

		// A 0.3 s pulse of the go flag sends only the front car; it scores 10, and every car
		// behind moves up one waypoint. Five seconds later the front car has left at (12, -7.3),
		// and the new front car holds because the flag is false again.
		Play("click SetLeftCarShouldGo true", "wait 0.3", "click SetLeftCarShouldGo false", "wait 4.7");
		Assert.Equal("Score: 10", Shown("ScoreText"));
		Assert.True(IsAt(second, -3.2f, 0.3f));
		Assert.True(IsAt(third, -4.4f, 0.9f));
		Assert.True(IsAt(fourth, -5.6f, 1.5f));
		Play("wait 5");
		Assert.True(IsAt(front, 12f, -7.3f));
		Assert.False(front.activeInHierarchy);
		Assert.True(IsAt(second, -3.2f, 0.3f));
	}

	[Fact]
	public void CarQueue_CountsEachCarOnceATripAndScoresItOnce()
	{
		// A full right queue has five cars at waypoints stepping 1.2 right and 0.6 up from (4.2,
		// 0.1).
		Play("click StartGame", "wait 40");
		Assert.Equal(5, Active("RightCar").Length);
		// One car leaves and a new one takes the last place, so there are still five cars with one
		// at each waypoint. The score of 10, not 20, shows the departing car was scored once.
		Play("click SetRightCarShouldGo true", "wait 0.3", "click SetRightCarShouldGo false", "wait 10.5");
		Assert.Equal(5, Active("RightCar").Length);
		Assert.All(new[] { (4.2f, 0.1f), (5.4f, 0.7f), (6.6f, 1.3f), (7.8f, 1.9f), (9f, 2.5f) }, point => At("RightCar", point.Item1, point.Item2));
		Assert.Equal("Score: 10", Shown("ScoreText"));
	}

	[Fact]
	public void Pedestrian_WaitsGoesOrIdlesOnCommandAndOncePastTheLimitCrossesScoresAndLeaves()
	{
		Play("click StartGame", "wait 16");
		// At 16 s exactly one left human is idle; its x scale of -1 is checked again after it
		// leaves.
		GameObject walker = Assert.Single(Active("LeftHuman"), human => State(human) == "Idle");
		Vector3 spot = walker.transform.position;
		Assert.Equal(-1f, walker.transform.localScale.x);

		// While the flag is true the walker animates and moves down; once the flag is false it
		// idles and stays put.
		Play("click SetLeftPedestrianShouldGo true", "wait 0.2");
		Assert.Equal("Walk", State(walker));
		Assert.True(walker.transform.position.y < spot.y);
		Play("click SetLeftPedestrianShouldGo false", "wait 0.1");
		Vector3 stopped = walker.transform.position;
		Play("wait 2");
		Assert.Equal("Idle", State(walker));
		Assert.True(walker.transform.position == stopped);

		// A further 0.6 s of walking takes it past the limit. From then on it keeps walking with
		// the flag false, scores 5, leaves at (-11, -6.7) and comes back with x scale 1.
		Play("click SetLeftPedestrianShouldGo true", "wait 0.6", "click SetLeftPedestrianShouldGo false", "wait 3");
		Assert.Equal("Score: 5", Shown("ScoreText"));
		Assert.Equal("Walk", State(walker));
		Play("wait 10");
		Assert.True(IsAt(walker, -11f, -6.7f));
		Assert.False(walker.activeInHierarchy);
		Assert.Equal(1f, walker.transform.localScale.x);
	}

	[Fact]
	public void Pedestrian_StoppedBeforeTheLimitStaysWhilePastItCrossesWhateverTheCommand()
	{
		Play("click StartGame", "wait 20");
		GameObject walker = Assert.Single(Active("RightHuman"), human => State(human) == "Idle");
		// 0.2 s of walking stops short of the limit, so the human stays for 5 s and nothing is
		// scored. A 1 s pulse then carries it past the limit, and it crosses after the flag is
		// cleared.
		Play("click SetRightPedestrianShouldGo true", "wait 0.2", "click SetRightPedestrianShouldGo false", "wait 0.1");
		Vector3 stopped = walker.transform.position;
		Play("wait 5");
		Assert.True(walker.transform.position == stopped);
		Assert.Equal("Score: 0", Shown("ScoreText"));

		Play("click SetRightPedestrianShouldGo true", "wait 1", "click SetRightPedestrianShouldGo false", "wait 4");
		Assert.Equal("Walk", State(walker));
		Assert.True(walker.transform.position.x > 3.5f);
		Assert.NotEqual("Score: 0", Shown("ScoreText"));
	}

	[Fact]
	public void Collision_CarTouchingAPedestrianEndsTheGameAndThenNothingMoves()
	{
		// The left car is sent while a left human walks on a position whose y is below 0.3.
		Play("click StartGame", "wait 16", "click SetLeftPedestrianShouldGo true", "wait 0.3", "click SetLeftCarShouldGo true");
		GameObject walker = Assert.Single(Active("LeftHuman"), human => State(human) == "Walk" && human.transform.position.y < 0.3f);
		PlayUntil("sound: HumanHit");
		Assert.False(walker.activeInHierarchy);
		// The hit effect is spawned where the human was when it was deactivated.
		Assert.Single(Engine.Objects, o => o.name == "HumanHitEffect(Clone)" && o.transform.position == walker.transform.position);

		// Snapshot of every mover that is still active, so that 2 s later the test can prove the
		// game over froze all of them and set every human to Idle.
		GameObject[] moving = Active("LeftCar").Concat(Active("RightCar")).Concat(Active("LeftHuman")).Concat(Active("RightHuman")).ToArray();
		Vector3[] positions = moving.Select(o => o.transform.position).ToArray();
		Play("wait 2");
		Assert.Equal("A car collided with a pedestrian.", Shown("GameOverPanel"));
		Assert.True(moving.Select(o => o.transform.position).SequenceEqual(positions));
		Assert.All(Active("LeftHuman").Concat(Active("RightHuman")), human => Assert.Equal("Idle", State(human)));
	}

	[Fact]
	public void Collision_TwoCarsCrashAndTheGameEndsOnce()
	{
		// Both front cars leave together and hit each other. Each plays its own crash sound and
		// effect, but the game over runs once: one score post, one game over music and one
		// interstitial.
		Play("click StartGame", "wait 12", "click SetLeftCarShouldGo true", "click SetRightCarShouldGo true", "wait 3");
		Assert.Equal(2, Count("sound: CarCrash"));
		Assert.Single(Engine.Objects, o => o.name == "LeftCarCrashEffect(Clone)");
		Assert.Single(Engine.Objects, o => o.name == "RightCarCrashEffect(Clone)");
		Assert.Equal("A car collided with another car.", Shown("GameOverPanel"));
		Assert.Equal(1, Count("score posted: 0 to YOUR_LEADERBOARD_TOP_SCORES_ID"));
		Assert.Equal(1, Count("sound: GameOverMusic"));
		Assert.Equal(1, Count("ad: interstitial shown"));
	}

	[Fact]
	public void Collision_CarTouchingACarOfItsOwnSideEndsTheGame()
	{
		// Two left cars taken from the pool one after another touch each other, and that alone
		// ends the game within 0.1 s.
		Play("click StartGame", "wait 0.1");
		ObjectPooler_Script.instance.GetObjectFromPooler("leftRedCar");
		ObjectPooler_Script.instance.GetObjectFromPooler("leftBlueCar");
		Play("wait 0.1");
		Assert.True(GameController_Script.instance.GetIsGameOver());
		Assert.Equal(1, Count("score posted: 0 to YOUR_LEADERBOARD_TOP_SCORES_ID"));
	}

	[Fact]
	public void GameOver_ShowsTheScreenWithItsMusicThenTheInterstitialAndGoesBackToTheMenu()
	{
		Play("click StartGame", "wait 12", "click SetLeftCarShouldGo true", "click SetRightCarShouldGo true");
		// The panel is still hidden when the score is posted. It shows, with its music, within 0.6
		// s, and the interstitial follows between 0.6 and 0.8 s.
		PlayUntil("score posted: 0 to YOUR_LEADERBOARD_TOP_SCORES_ID");
		Assert.Contains("game over panel: hidden", Host.Look());
		Play("wait 0.6");
		Assert.Contains("game over panel: shown", Host.Look());
		Assert.Contains("playing: GameOverMusic", Host.Look());
		Assert.Equal(0, Count("ad: interstitial shown"));
		Play("wait 0.2");
		Assert.Equal(1, Count("ad: interstitial shown"));

		Play("click BackToMenu", "wait 0.1");
		Assert.Equal("MainMenu_Scene", Application.loadedLevelName);
		Assert.Contains("playing: EntranceBackgroundMusic", Host.Look());
	}

	[Fact]
	public void Score_FollowsTheGameAndEachHundredUpTo500LevelsUpOnce()
	{
		// Holding both go flags for 230 s passes 500 without a collision. There are exactly five
		// level-ups, with achievements in order from 100 to 500, so none follows beyond 500.
		Play("click StartGame", "click SetLeftCarShouldGo true", "click SetRightPedestrianShouldGo true", "wait 230");
		Assert.False(GameController_Script.instance.GetIsGameOver());
		Assert.True(int.Parse(Shown("ScoreText").Replace("Score: ", "")) > 500);
		Assert.Equal(5, Count("sound: LevelUp"));
		Assert.Equal(new[] { 100, 200, 300, 400, 500 }.Select(mark => $"achievement: YOUR_ACHIEVEMENT_SCORE_{mark}_ID 100%"),
			Lines.Where(line => line.StartsWith("achievement:")));
	}

	[Fact]
	public void Score_PassingAHundredWithoutLandingOnItLevelsUp()
	{
		Play("click StartGame", "wait 0.1");
		// 95 crosses nothing; 95 + 10 = 105 passes 100 without landing on it and levels up once;
		// the further 5 (110) does not level up again.
		GameController_Script.instance.AddScore(95);
		Assert.Equal(0, Count("sound: LevelUp"));
		GameController_Script.instance.AddScore(10);
		GameController_Script.instance.AddScore(5);
		Assert.Equal("Score: 110", Shown("ScoreText"));
		Assert.Equal(1, Count("sound: LevelUp"));
		Assert.Equal(1, Count("achievement: YOUR_ACHIEVEMENT_SCORE_100_ID 100%"));
	}

	[Fact]
	public void Ads_OneBannerAcrossScenesAndTheInterstitialShowsLate_LoadingWhenNoneIsLoaded()
	{
		// These startup ad lines come in exactly this order. Loading the level creates no second
		// banner or ads controller.
		Assert.Equal(new[] { "ad: banner created (320x50, Bottom)", "ad: banner loaded", "ad: banner shown at Bottom", "ad: interstitial created", "ad: interstitial requested" },
			Lines.Where(line => line.StartsWith("ad:")));
		Play("click StartGame", "wait 0.1");
		Assert.Equal(1, Count("ad: banner created (320x50, Bottom)"));
		Assert.Single(Engine.Objects, o => o.GetComponent<AdsController_Script>());

		// The trigger shows the interstitial between 0.6 and 0.8 s later. Triggering again after
		// it was used requests a new one before showing it, giving two requests and two shows.
		AdsController_Script.instance.ShowInterstitialAdTrigger();
		Play("wait 0.6");
		Assert.Equal(0, Count("ad: interstitial shown"));
		Play("wait 0.2");
		Assert.Equal(1, Count("ad: interstitial shown"));
		AdsController_Script.instance.ShowInterstitialAdTrigger();
		Play("wait 0.8");
		Assert.Equal(2, Count("ad: interstitial requested"));
		Assert.Equal(2, Count("ad: interstitial shown"));
	}

	[Fact]
	public void Audio_TheFirstControllerLivesOnPlaysByNameAndStopsAll()
	{
		// The first audio controller survives the scene load and stays the only one. Of its six
		// sources, only the second plays after StartGame.
		AudioController_Script first = AudioController_Script.instance;
		Play("click StartGame", "wait 0.1");
		Assert.Same(first, AudioController_Script.instance);
		Assert.Single(Engine.Objects, o => o.GetComponent<AudioController_Script>());
		AudioSource[] sources = first.gameObject.GetComponents<AudioSource>();
		Assert.Equal(new[] { false, true, false, false, false, false }, sources.Select(source => source.isPlaying));

		int printed = Lines.Length;
		// An unknown sound name prints nothing.
		first.PlaySound("NoSuchSound");
		Assert.Equal(printed, Lines.Length);
		first.PlaySound("HumanHit");
		Assert.Equal(1, Count("sound: HumanHit"));
		first.StopAllSounds();
		Assert.All(sources, source => Assert.False(source.isPlaying));
	}

	[Fact]
	public void Pool_HandsOutTheFirstInactiveObjectResetGrowsWhenAllAreOutAndRejectsUnknownKeys()
	{
		// The pool starts with five leftRedCar clones and 100 clones in all, every one inactive.
		GameObject[] pooled = Engine.Objects.Where(o => o.name == "leftRedCar(Clone)").ToArray();
		Assert.Equal(5, pooled.Length);
		Assert.Equal(100, Engine.Objects.Count(o => o.name.EndsWith("(Clone)")));
		Assert.All(pooled, go => Assert.False(go.activeInHierarchy));

		// Six requests return the five pooled cars in order, then one new object; every returned
		// car is active at (-12, 4.7).
		GameObject[] handedOut = Enumerable.Range(0, 6).Select(_ => ObjectPooler_Script.instance.GetObjectFromPooler("leftRedCar")).ToArray();
		Assert.Equal(pooled, handedOut.Take(5));
		Assert.DoesNotContain(handedOut[5], pooled);
		Assert.All(handedOut, go => Assert.True(go.activeInHierarchy && IsAt(go, -12f, 4.7f)));

		handedOut[5].SetActive(false);
		pooled[2].transform.position = Vector3.zero;
		pooled[2].SetActive(false);
		// With indices 2 and 5 free, the lower one comes back first, moved back to the spawn
		// point. An unknown key throws NullReferenceException.
		Assert.Same(pooled[2], ObjectPooler_Script.instance.GetObjectFromPooler("leftRedCar"));
		Assert.True(IsAt(pooled[2], -12f, 4.7f));
		Assert.Same(handedOut[5], ObjectPooler_Script.instance.GetObjectFromPooler("leftRedCar"));
		Assert.Throws<NullReferenceException>(() => ObjectPooler_Script.instance.GetObjectFromPooler("purpleTruck"));
	}
}
