using System.Linq;
using UnityEngine;
using Xunit;

public class CallTests {
	[Fact]
	public void RestartGameAfterGameOverResetsTheTimerTheDropsAndTheHero () {
		Game.Start ("1");
		GameSceneManager manager = Game.Manager;
		BasicInfoComponent hero = Game.Info (Game.Hero);
		BasicInfoComponent[] drops = manager.listDrops.Cast<GameObject> ().Select (Game.Info).ToArray ();
		Game.Catch ("prefab_coin");
		Game.Catch ("prefab_bomb");
		Game.Catch ("prefab_pieStrawberry");
		Game.Catch ("prefab_pill");
		Assert.Equal (1.5f, hero.speedMultiplier);

		float[] speeds = drops.Select (d => d.mSpeed).ToArray ();
		manager.GameOver ();
		manager.RestartGame ();
		Assert.Equal (GameState.Playing, manager.gameState);
		Assert.Equal (new[] { 0, 0, 2 }, new[] { hero.mTotalCoin, hero.mTotalCake, hero.mLife });
		Assert.Equal (1, hero.speedMultiplier);
		Assert.Equal (2, Game.Find<AnimationModePopup> ().Length);
		Assert.All (drops, d => Assert.Equal (1, d.speedMultiplier));
		Assert.All (drops, d => Assert.InRange (d.mSpeed, 2, 5));
		// Restart must give the drops new speeds, not keep the old ones.
		Assert.NotEqual (speeds, drops.Select (d => d.mSpeed));
		Engine.Frame (1 / 30f);
		Assert.InRange (manager.mRemainingTime, 59.9f, 60);
	}

	[Fact]
	public void UIViewportFitsItsCameraBetweenTopLeftAndBottomRight () {
		Program.Setup ();
		GameObject go = new GameObject ("Viewport");
		Camera camera = go.AddComponent<Camera> ();
		UIViewport viewport = go.AddComponent<UIViewport> ();
		viewport.topLeft = new GameObject ("TopLeft").transform;
		viewport.topLeft.position = new Vector3 (-3.75f, 2.5f, 0);
		viewport.bottomRight = new GameObject ("BottomRight").transform;
		viewport.bottomRight.position = new Vector3 (3.75f, -2.5f, 0);
		Engine.Frame (1 / 30f);
		// With the default size 5 over 960 by 640, x ±3.75 and y ±2.5 land on pixels 240 to 720
		// and 160 to 480, a quarter in from each edge.
		Assert.Equal (new Rect (0.25f, 0.25f, 0.5f, 0.5f), camera.rect);
		Assert.Equal (0.5f, camera.orthographicSize);
	}
}
