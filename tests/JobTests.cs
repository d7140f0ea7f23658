/*
 * Drives the game through a Player that taps named objects, waits and runs text commands, with
 * Engine stepping frames. Results are checked from the console text that the game and the plug-in
 * calls print, and from the objects Engine holds. Said and Show split that single captured stream
 * into the part each step added. Until and Hunt run frames up to a time limit, and Attacking takes
 * a round up to the point where the attack starts.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// 各ジョブをプレイヤーのコマンドで動かす
public class JobTests {
	/// <summary>
	/// All console output of a test collects here; because Console.SetOut is process-wide, tests in
	/// this assembly are not run in parallel.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance for each test, so each test starts with empty output, cleared
	/// saved values and the same random seed, which makes the drops and bird positions repeat from
	/// run to run.
	/// </summary>
	public JobTests () {
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.seed = 7;
	}

	/// <summary>
	/// The default is an 854 by 480 Android screen; ScreenFit varies the width and the link test
	/// switches the platform.
	/// </summary>
	static Player New (int width = 854, int height = 480, RuntimePlatform platform = RuntimePlatform.Android) {
		return new Player(width, height, platform);
	}

	// 前回からの出力
	int read;
	/// <summary>
	/// Returns only the text added since the last call, for example with 10 characters written and
	/// read at 4 it returns the last 6 and moves read to 10.
	/// </summary>
	string Said () {
		string all = output.ToString(), said = all.Substring(read);
		read = all.Length;
		return said;
	}

	/// <summary>
	/// Output still pending is dropped first, so the result holds only what p.Show printed.
	/// </summary>
	string Show (Player p) {
		Said();
		p.Show();
		return Said();
	}

	/// <summary>
	/// The condition is checked once more after the loop, so a condition met on the last frame
	/// still counts as success.
	/// </summary>
	static bool Until (Func<bool> done, float seconds) {
		for (float t = 0; t < seconds && !done(); t += Player.Step) Engine.Frame(Player.Step);
		return done();
	}

	/// <summary>
	/// Only active objects whose names start with "life" are counted, so a hidden life icon does
	/// not count.
	/// </summary>
	static int Lives () {
		return Engine.objects.Count(g => g.active && g.name.StartsWith("life"));
	}

	/// <summary>
	/// A missing object counts as not visible, so it does not throw.
	/// </summary>
	static bool Visible (string name) {
		GameObject g = GameObject.Find(name);
		return g != null && g.renderer.isVisible;
	}

	// 鳥を撃ちながら done まで待つ
	static bool Hunt (Player p, Func<bool> done, float seconds) {
		// Each round taps Target and waits three steps, but counts five steps of time against the
		// limit.
		for (float t = 0; t < seconds && !done(); t += 5 * Player.Step) {
			p.Tap("Target");
			p.Wait(3 * Player.Step);
		}
		return done();
	}

	// エネルギーを三つ取って必殺技へ
	Player Attacking (Action<string, int> taken = null) {
		// Each of the three energy drops must show up within six seconds of shooting; the callback
		// gets the output shown after the drop and the drop number from 1 to 3.
		Player p = New();
		p.Tap("PlayButton");
		for (int n = 1; n <= 3; n++) {
			Assert.True(Hunt(p, () => Visible("DropEnergy(Clone)"), 6));
			p.Tap("DropEnergy(Clone)");
			p.Wait(0.5f);
			if (taken != null) taken(Show(p), n);
		}
		return p;
	}

	[Fact]
	public void TitleShowsBestScoreInDigits () {
		// A best score of 42 prints digit 2 at x -0.27 and digit 4 further left at -0.68.
		PlayerPrefs.SetInt("MaxScore", 42);
		string shown = Show(New());
		Assert.Contains("number(Clone) (-0.27, 5.71, 0.00): number2", shown);
		Assert.Contains("number(Clone) (-0.68, 5.71, 0.00): number4", shown);
	}

	[Fact]
	public void ButtonsShowPressAndSwitchScenes () {
		Player p = New();
		// Holding the press for one frame shows start_on, and aiming at another button afterwards
		// turns it back to start_off.
		p.Aim("PlayButton");
		Input.mouseDown = true;
		Engine.Frame(Player.Step);
		Input.mouseDown = false;
		Assert.Contains("PlayButton (0.00, 2.00, 0.00): start_on", Show(p));
		p.Aim("DescriptionButton");
		Engine.Frame(Player.Step);
		Assert.Contains("PlayButton (0.00, 2.00, 0.00): start_off", Show(p));
		p.Tap("DescriptionButton");
		p.Tap("TitleButton");
		p.Tap("PlayButton");
		string said = Said();
		// The scene prints must come in the order the buttons were tapped.
		Assert.True(said.IndexOf("scene Description") < said.IndexOf("scene Title") && said.IndexOf("scene Title") < said.IndexOf("scene Play"), said);
	}

	[Fact]
	public void RankingOpensScoreboard () {
		New().Tap("RankingButton");
		Assert.Contains("ScoreBoardAppPlugin.showScoreBoard(currentActivity, YOUR_SCOREBOARD_APP_ID)", Said());
	}

	[Fact]
	public void RecommendedAppsOpensAppWall () {
		New().Tap("OsusumeButton");
		Assert.Contains("GameFeatAppController.show(currentActivity)", Said());
	}

	[Fact]
	public void IconAdOnTitleHiddenElsewhere () {
		Player p = New();
		string said = Said();
		Assert.Contains("createAdIcon(currentActivity, 0, 0, 1234567899, 8, 0, 317, 0, 0, 0, 0, false, false)", said);
		Assert.Contains("enableAdIcon(currentActivity, 1234567899, true)", said);
		p.Tap("DescriptionButton");
		Assert.Contains("enableAdIcon(currentActivity, 1234567899, false)", Said());
	}

	[Fact]
	public void BannerOnceAScene () {
		Player p = New();
		p.Wait(1);
		p.Tap("DescriptionButton");
		string said = Said();
		// The number of split parts minus one is the number of matches, so two scenes give two
		// banner calls, yet only one banner object remains.
		Assert.Equal(2, said.Split("AdBannerObserver.Initialize(YOUR_MEDIA_ID, 1, 30)").Length - 1);
		Assert.Single(GameObject.FindGameObjectsWithTag("buttomBanner"));
	}

	[Fact]
	public void BackKeyAndPreload () {
		Player p = New();
		Assert.Contains("AidPlugin.createAid(currentActivity, YOUR_AID_MEDIA_CODE)", Said());
		// Each of the three keys must bring up the exit dialog.
		foreach (string key in new[] { "Escape", "Home", "Menu" }) {
			p.Run("key " + key);
			Assert.Contains("AidPlugin.showExitDialog(currentActivity)", Said());
		}
		p.Run("pause");
		Assert.Contains("AidPlugin.stopPreloading(currentActivity)", Said());
		p.Run("resume");
		Assert.Contains("AidPlugin.startPreloading(currentActivity)", Said());
		Assert.False(p.Run("quit"));
		Assert.Contains("AidPlugin.stopPreloading(currentActivity)", Said());
	}

	[Fact]
	public void LinksOpenStoresButNotOnIPhone () {
		Player p = New();
		for (int i = 1; i <= 4; i++) p.Tap("Link" + i);
		string said = Said();
		for (int i = 1; i <= 4; i++) Assert.Contains("OpenURL market://details?id=com.example.game" + i, said);
		// On iPhone the same link opens nothing.
		New(854, 480, RuntimePlatform.IPhonePlayer).Tap("Link1");
		Assert.DoesNotContain("OpenURL", Said());
	}

	[Fact]
	public void ScreenFit () {
		string shown = Show(New(720, 480));
		Assert.Contains("BgPlane4s", shown);
		Assert.DoesNotContain("BgPlane ", shown);
		Assert.Contains("BgPlane ", Show(New()));
		foreach (int width in new[] { 854, 720, 1000 }) {
			Player p = New(width, 480);
			p.Tap("PlayButton");
			Rect r = GameObject.Find("UICamera").camera.rect;
			// The camera rect keeps 854:480; at width 720 the height shrinks to about 720/854 ≈
			// 0.843, and at 1000 the width shrinks instead.
			Assert.Equal(854f / 480, r.width * width / (r.height * 480), 3);
			Assert.Equal(width == 720, r.height < 1);
			Assert.Equal(width == 1000, r.width < 1);
			p.Tap("rendaBtn");
			Assert.Contains("renda : 1", Said());
		}
	}

	[Fact]
	public void RunSpeedsUpAndRenewsTheStage () {
		Player p = New();
		p.Tap("PlayButton");
		GameObject cam = GameObject.Find("Main Camera");
		p.Wait(1);
		// Checked with a tolerance of one decimal place.
		Assert.Equal(-3f, cam.transform.position.y, 1);
		Hunt(p, () => false, 15);
		p.Wait(0.5f);
		// After 15 seconds the forward speed must be above 7.5, three times 2.5.
		Assert.True(cam.rigidbody.velocity.z > 2.5f * 3, "speeds up");
		Assert.Equal(8, GameObject.FindGameObjectsWithTag("stage").Length);
		Assert.True(GameObject.FindGameObjectsWithTag("stage").All(s => s.transform.position.z > 19.2f), "passed tiles renewed");
		GameObject[] birds = Engine.objects.FindAll(g => g.name == "Bird(Clone)").ToArray();
		Assert.Equal(5, birds.Length);
		Assert.True(birds[4].transform.position.z - birds[3].transform.position.z > 8, "interval grows");
		Assert.InRange(cam.transform.position.x, 1.9f, 6.1f);
		Hunt(p, () => false, 170);
		Assert.Equal("Play", Engine.scene);
		// After about 170 more seconds the speed must lie between 75 and 76.25.
		Assert.InRange(cam.rigidbody.velocity.z, 2.5f * 30, 2.5f * 30.5f);   // 最高速度で止まる
	}

	[Fact]
	public void HitScoresAndRemovesTheBird () {
		Player p = New();
		p.Tap("PlayButton");
		p.Wait(1);
		p.Tap("Target");
		string shown = Show(p);
		// The first hit shows score digit 1, and the bird stays for a moment before it is removed.
		Assert.Contains("(-74.20, -4.20, 4.25): number1", shown);
		Assert.Contains("Princess", shown);
		Assert.Equal(6, Engine.objects.Count(g => g.name == "Bird(Clone)"));
		p.Wait(0.3f);
		Assert.Equal(5, Engine.objects.Count(g => g.name == "Bird(Clone)"));
		Assert.DoesNotContain("Princess", Show(p));
		p.Tap("Target");
		Assert.Contains("(-74.20, -4.20, 4.25): number2", Show(p));
	}

	[Fact]
	public void MissCostsALifeAndTheLastEndsTheGame () {
		Player p = New();
		p.Tap("PlayButton");
		// A round starts with three lives, so reaching two means one bird got through.
		Assert.True(Until(() => Lives() == 2, 10));
		Assert.Contains("MissPlane", Show(p));
		p.Wait(0.4f);
		Assert.DoesNotContain("MissPlane", Show(p));
		Assert.True(Until(() => GameObject.FindGameObjectsWithTag("hideEnemy").Length == 0, 3), "the missed bird goes at the rear wall");
		Assert.Equal(5, GameObject.FindGameObjectsWithTag("enemy").Length);
		Assert.True(Until(() => Engine.scene == "GameOver", 20));
	}

	[Fact]
	public void LifeDropAddsALife () {
		Player p = New();
		p.Tap("PlayButton");
		p.Tap("DropLife(Clone)");
		Assert.Equal(3, Lives());
		Assert.True(Hunt(p, () => Visible("DropLife(Clone)"), 4));
		int lives = Lives();
		p.Tap("DropLife(Clone)");
		p.Wait(0.5f);
		Assert.Equal(lives + 1, Lives());
		Assert.False(Visible("DropLife(Clone)"));
	}

	[Fact]
	public void LivesStopAtSix () {
		New().Tap("PlayButton");
		// Five more lives on top of three would make eight, but the count must stay at six.
		for (int i = 0; i < 5; i++) GameObject.Find("Lifes").SendMessage("LifeGenerate");
		Assert.Equal(6, Lives());
	}

	[Fact]
	public void EnergyDropsFillTheMeterThenStartTheAttack () {
		Player p = Attacking((shown, n) => {
			// The meter shows mater1 and mater2 after the first two drops; the third starts the
			// attack instead.
			if (n < 3) Assert.Contains("EnergyMater (-74.40, -5.10, 4.30): mater" + n, shown);
		});
		Assert.Equal(1, AttackManager.attackNo);
		Assert.True(GameObject.Find("Attack").active);
		// No drop may appear during the first two seconds of the attack.
		Assert.False(Until(() => Visible("DropEnergy(Clone)") || Visible("DropLife(Clone)"), 2));
	}

	[Fact]
	public void AttackThroughThreeStagesRefillsTheLives () {
		Player p = Attacking();
		Assert.Equal(1, AttackManager.attackNo);
		string shown = Show(p);
		Assert.Contains("CutinMan", shown);
		Assert.Contains("cutin_chara1", shown);
		// Stages need 6, 17 and 32 taps, and the red digit shows count % 10, for example 17 shows
		// number7; attackNo goes 1, 2, 3 and back to 0 through (stage + 1) % 4.
		int[] counts = { 6, 17, 32 };
		for (int stage = 1; stage <= 3; stage++) {
			int count = counts[stage - 1];
			Assert.True(Until(() => GameObject.Find("RendaBtn") != null, 2));
			Assert.Contains("(-76.00, -6.20, 4.25): number" + count % 10 + " RGBA(1.000, 0.000, 0.000, 1.000)", Show(p));
			int score = Score.score, lives = Lives();
			for (int i = 0; i < count; i++) p.Tap("RendaBtn");
			Assert.Null(GameObject.Find("RendaBtn"));
			Assert.True(Until(() => AttackManager.attackNo == (stage + 1) % 4, 6));
			Assert.True(Score.score > score, "the attack wall hits birds");
			Assert.True(Lives() >= lives, "no life lost while attacking");
		}
		Assert.Equal(0, AttackManager.attackNo);
		Assert.Equal(6, Lives());
		Assert.Contains("mater0", Show(p));
	}

	[Fact]
	public void AttackNotFinishedGoesBackToNormal () {
		Player p = Attacking();
		Assert.True(Until(() => GameObject.Find("RendaBtn") != null, 2));
		p.Tap("RendaBtn");
		// A single tap is not enough, so the attack ends and the meter resets.
		Assert.True(Until(() => AttackManager.attackNo == 0, 3));
		string shown = Show(p);
		Assert.Contains("mater0", shown);
		Assert.DoesNotContain("RendaBtn", shown);
		Assert.True(Until(() => Visible("DropEnergy(Clone)"), 6));
	}

	[Fact]
	public void GameOverPictureThenResult () {
		PlayerPrefs.SetInt("MaxScore", 1);
		Player p = New(720, 480);
		p.Tap("PlayButton");
		Assert.True(Until(() => Engine.scene == "GameOver", 20));
		// The game over picture must show, and Result must come between 1.4 and 1.6 seconds later.
		Assert.Contains("BgPlane4s (0.00, 0.00, 5.00): owari2_4s", Show(p));
		p.Wait(1.4f);
		Assert.Equal("GameOver", Engine.scene);
		p.Wait(0.2f);
		Assert.Equal("Result", Engine.scene);
	}

	[Fact]
	public void ResultKeepsTheBestAndAsksEveryThirdPlay () {
		PlayerPrefs.SetInt("MaxScore", 5);
		Player p = New();
		p.Tap("PlayButton");
		for (int play = 1; play <= 3; play++) {
			Assert.True(Until(() => Engine.scene == "Result", 30));
			Assert.Equal(play == 3, Said().Contains("AidPlugin.showDemandDialog(currentActivity)"));
			string shown = Show(p);
			Assert.DoesNotContain("NewRecord", shown);
			Assert.Contains("(-1.15, 0.40, 0.00): number0", shown);
			p.Tap("RestartButton");
			Assert.Equal(0, Score.score);
		}
		Assert.Equal(5, PlayerPrefs.GetInt("MaxScore", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("playCount", 0));
	}

	[Fact]
	public void RendaDebugCounter () {
		Player p = New();
		p.Tap("PlayButton");
		p.Tap("rendaBtn");
		p.Tap("rendaBtn");
		string said = Said();
		Assert.Contains("renda : 1", said);
		Assert.Contains("renda : 2", said);
	}

	[Fact]
	public void WholeRoundFromTitleBackToTitle () {
		Player p = New();
		p.Tap("PlayButton");
		p.Wait(1);
		p.Tap("Target");
		p.Tap("Target");
		Assert.True(Until(() => Engine.scene == "Result", 30));
		string said = Said();
		Assert.Contains("scene GameOver", said);
		// The score of two hits is sent both as a score and as a history entry.
		Assert.Contains("ScoreBoardAppPlugin.sendScore(currentActivity, YOUR_APP_PACKAGE_NAME, 2)", said);
		Assert.Contains("ScoreBoardAppPlugin.sendHistoryScore(currentActivity, YOUR_APP_PACKAGE_NAME, 2)", said);
		string shown = Show(p);
		Assert.Contains("NewRecord", shown);
		Assert.Contains("(-1.15, 0.40, 0.00): number2", shown);
		p.Tap("TitleButton");
		Assert.Contains("(-0.27, 5.71, 0.00): number2", Show(p));
	}

	[Fact]
	public void UnknownCommandsAndEmptyPressesChangeNothing () {
		Player p = New();
		p.Run("jump");
		p.Run("tap Nowhere");
		p.Run("wait soon");
		string said = Said();
		Assert.Contains("unknown command: jump", said);
		Assert.Contains("unknown command: wait soon", said);
		Assert.Contains("no Nowhere on screen", said);
		Assert.Equal("Title", Engine.scene);
	}
}
