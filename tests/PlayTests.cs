/*
 * Drives the game through the Game, Program and Engine helpers and checks its play rules: falling
 * drops, the hero running toward a held touch, catching, the HUD, pause and the game-over restart.
 * Each test starts its own stage with Game.Start. It then advances time with wait commands or
 * single Engine.Frame calls and reads state straight off the manager, the hero and scene objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests {
	[Fact]
	public void DropsSpawnAtTheTopFallAtTheirSpeedAndParkBelowTheScreen () {
		Game.Start ("2");
		Game.MoveHeroAway ();
		GameObject[] drops = Game.Manager.listDrops.Cast<GameObject> ().ToArray ();
		Assert.Equal (25, drops.Length);
		// Exactly one of the 25 pooled drops is visible at the start, while every other drop sits
		// at the parking position (10, 10, -1).
		GameObject first = Assert.Single (drops, d => d.renderer.enabled);
		Assert.Equal (5, first.transform.position.y);
		Assert.All (drops.Where (d => d != first), d => Assert.Equal (new Vector3 (10, 10, -1), d.transform.position));

		Program.Command ("wait 1");
		float speed = Game.Info (first).GetSpeed ();
		Assert.InRange (speed, 2, 5);
		// After one second a drop has fallen speed units, so with speed 3 it is at 5 - 3 = 2,
		// compared to three decimal places.
		Assert.Equal (5 - speed, first.transform.position.y, 3);
		// By then a second drop has been released.
		Assert.Equal (2, drops.Count (d => d.renderer.enabled));

		while (first.renderer.enabled) Engine.Frame (1 / 30f);
		// The loop above steps 1/30 s frames until the first drop hides; it must then be parked
		// again with a newly drawn speed.
		Assert.Equal (new Vector3 (10, 10, -1), first.transform.position);
		Assert.NotEqual (speed, Game.Info (first).GetSpeed ());
	}

	[Fact]
	public void AHeldTouchRunsTheHeroTowardItAndScrollsTheLayersTheOtherWay () {
		Game.Start ("3");
		GameObject hero = Game.Hero;
		StateHandler state = hero.GetComponent<StateHandler> ();
		Transform layer = (Transform)Game.Manager.listLayerTransform[0];
		Program.Command ("hold 900 320");
		Program.Command ("wait 0.5");
		Assert.Equal (StateAction.Running, state.currentState);
		// Holding at x 900 for half a second runs the hero to x 1.5 facing right (scale 2),
		// scrolls the layer to negative x and unmutes the hero's audio.
		Assert.Equal (1.5f, hero.transform.position.x, 3);
		Assert.Equal (2, hero.transform.localScale.x);
		Assert.True (layer.position.x < 0);
		Assert.False (hero.audio.mute);

		// Holding at x 0 for the same time brings the hero back to 0 facing left (scale -2), and
		// the layer returns to 0.
		Program.Command ("hold 0 320");
		Program.Command ("wait 0.5");
		Assert.Equal (0, hero.transform.position.x, 3);
		Assert.Equal (-2, hero.transform.localScale.x);
		Assert.Equal (0, layer.position.x, 3);

		// Releasing returns the hero to Idle where it stands and mutes its audio.
		Program.Command ("release");
		Program.Command ("wait 0.5");
		Assert.Equal (StateAction.Idle, state.currentState);
		Assert.Equal (0, hero.transform.position.x, 3);
		Assert.True (hero.audio.mute);
	}

	[Fact]
	public void CatchingScoresCoinsCakesAndStreaksAndBombsEndTheGame () {
		Game.Start ("1");
		BasicInfoComponent info = Game.Info (Game.Hero);
		// Game.Catch returns the caught object; a caught coin is hidden, parked and plays its
		// sound.
		GameObject coin = Game.Catch ("prefab_coin");
		Assert.Equal (1, info.mTotalCoin);
		Assert.False (coin.renderer.enabled);
		Assert.Equal (new Vector3 (10, 10, -1), coin.transform.position);
		Assert.True (coin.audio.isPlaying);

		for (int i = 0; i < 3; i++) Game.Catch ("prefab_pieChoco");
		Assert.Equal (3, info.mTotalCake);
		// Three cakes give no floating text, and a fourth in a row spawns a single TextMesh
		// reading the streak count.
		Assert.Empty (Game.Find<TextMesh> ());
		Game.Catch ("prefab_pieChoco");
		TextMesh streak = Assert.Single (Game.Find<TextMesh> ());
		Assert.Equal ("4 CAKE STREAK!!", streak.text);
		Vector3 start = streak.transform.position;
		// One frame later the text has moved up and its alpha is below 1.
		Engine.Frame (1 / 30f);
		Assert.True (streak.transform.position.y > start.y);
		Assert.True (streak.renderer.material.color.a < 1);

		// A bomb leaves mLife at 1 and shows the combo-breaker text, and a second bomb brings up a
		// GameOverManager.
		Game.Catch ("prefab_bomb");
		Assert.Equal (1, info.mLife);
		Assert.Contains (Game.Find<TextMesh> (), t => t.text == "COMBO BREAKER!!!");
		Game.Catch ("prefab_bomb");
		Assert.Single (Game.Find<GameOverManager> ());
	}

	[Fact]
	public void TheHudShowsTheCountsEveryHalfSecond () {
		Game.Start ("2");
		GUIManager gui = Assert.Single (Game.Find<GUIManager> ());
		Game.Catch ("prefab_coin");
		Game.Catch ("prefab_pieStrawberry");
		Program.Command ("wait 1");
		// The labels are compared in coin, cake, life, time order.
		Assert.Equal (new[] { "Coins: 1", "Cake: 1", "Life: 1", "Time: 58" },
			new[] { gui.goCoin, gui.goCake, gui.goLife, gui.goTime }.Select (go => go.GetComponent<UILabel> ().text));
	}

	[Fact]
	public void PauseStopsTimeAndSoundsAndContinuePlaysTheLongClipsAgain () {
		Game.Start ("4");
		GameObject hero = Game.Hero;
		GameObject coin = Game.Catch ("prefab_coin");
		UILabel label = GameObject.Find ("ButtonPlayPause").GetComponentInChildren<UILabel> ();
		// The first click pauses: time scale 0, label Continue, and no AudioSource playing. A
		// visible drop and the remaining time then stay unchanged over a one-second wait.
		Program.Command ("click ButtonPlayPause");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("Continue", label.text);
		Assert.DoesNotContain (Game.Find<AudioSource> (), a => a.isPlaying);
		GameObject drop = Game.Manager.listDrops.Cast<GameObject> ().First (d => d.renderer.enabled);
		Vector3 at = drop.transform.position;
		float left = Game.Manager.mRemainingTime;
		Program.Command ("wait 1");
		Assert.Equal (at, drop.transform.position);
		Assert.Equal (left, Game.Manager.mRemainingTime);

		// The second click resumes at scale 1; music and hero audio play again, but the coin's
		// sound does not.
		Program.Command ("click ButtonPlayPause");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("Pause", label.text);
		Assert.True (GameObject.Find ("Music").audio.isPlaying);
		Assert.True (hero.audio.isPlaying);
		Assert.False (coin.audio.isPlaying);
	}

	[Fact]
	public void AfterSixtySecondsTheGameIsOverAndATouchStartsANewGame () {
		Game.Start ("2");
		Game.MoveHeroAway ();
		// Waits of 59.5 s and then 1 s more bracket the 60-second end, and afterward a single
		// Renderer, the game-over picture, remains.
		Program.Command ("wait 59.5");
		Assert.Empty (Game.Find<GameOverManager> ());
		Program.Command ("wait 1");
		Assert.Single (Game.Find<GameOverManager> ());
		Renderer picture = Assert.Single (Game.Find<Renderer> ());
		Assert.Equal ("Arts/mainBG_gameOver", picture.material.mainTexture.name);

		// A touch fades the picture, with alpha strictly between the bounds after one second.
		// After another second a new game runs with 59 to 60 seconds left.
		Program.Command ("hold 480 320");
		Program.Command ("wait 1");
		Assert.InRange (picture.material.color.a, 0.01f, 0.99f);
		Program.Command ("wait 1");
		Assert.Empty (Game.Find<GameOverManager> ());
		Assert.InRange (Game.Manager.mRemainingTime, 59, 60);
	}
}
