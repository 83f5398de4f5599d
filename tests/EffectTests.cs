/*
 * Tests of timed effects and animations, each started through the test helpers and moved on one
 * 1/30 s frame at a time by wait commands or sampling loops. Catching a drop puts its effect
 * component on the hero, and the tests read the hero's speed multiplier, state and mode, the
 * drops' multipliers and the frames renderers show; the stun test builds its own parent and child
 * objects instead of a level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests {
	[Fact]
	public void HasteSpeedsTheHeroUpTransformsItAndEndsAfterTenSeconds () {
		Game.Start ("1");
		GameObject hero = Game.Hero;
		StateHandler state = hero.GetComponent<StateHandler> ();
		Game.Catch ("prefab_pill");
		Assert.NotNull (hero.GetComponent<Haste> ());
		Assert.Equal (2, Game.Info (hero).speedMultiplier);
		Assert.Equal (EffectMode.SpeedUp, state.currentMode);
		Assert.Equal (StateAction.Transforming, state.currentState);
		Assert.Single (Game.Find<AnimationModePopup> ());
		// Moved clear of the drops' boxes, so no further catch happens during the waits.
		Game.MoveHeroAway ();
		Program.Command ("wait 1");
		Assert.Equal (StateAction.Idle, state.currentState);

		// That makes 1 + 9.5 = 10.5 s after the catch, past the ten seconds.
		Program.Command ("wait 9.5");
		Assert.Null (hero.GetComponent<Haste> ());
		Assert.Equal (1, Game.Info (hero).speedMultiplier);
		Assert.Equal (EffectMode.Normal, state.currentMode);
	}

	[Fact]
	public void FreezeAndSlowTimeEndAfterTenSecondsAndACatchAgainRestartsTheTimer () {
		Game.Start ("2");
		Game.MoveHeroAway ();
		GameObject hero = Game.Hero;
		BasicInfoComponent[] drops = Game.Manager.listDrops.Cast<GameObject> ().Select (Game.Info).ToArray ();
		Game.Catch ("prefab_bomb");
		Assert.NotNull (hero.GetComponent<Freeze> ());
		Assert.Equal (0.5f, Game.Info (hero).speedMultiplier);
		Game.Catch ("prefab_pieStrawberry");
		Assert.NotNull (hero.GetComponent<SlowTime> ());
		Assert.All (drops, d => Assert.Equal (0.5f, d.speedMultiplier));

		// Timeline: bomb and strawberry near 0 s, a second strawberry near 5 s; at about 10.5 s
		// freeze has ended but slow time, restarted at 5 s, still holds the drops at 0.5 until
		// about 15 s.
		Program.Command ("wait 5");
		Game.Catch ("prefab_pieStrawberry");
		Assert.Single (Game.Find<SlowTime> ());
		Assert.All (drops, d => Assert.Equal (0.5f, d.speedMultiplier));
		Program.Command ("wait 5.5");
		Assert.Null (hero.GetComponent<Freeze> ());
		Assert.Equal (1, Game.Info (hero).speedMultiplier);
		Assert.All (drops, d => Assert.Equal (0.5f, d.speedMultiplier));
		Program.Command ("wait 5");
		Assert.Null (hero.GetComponent<SlowTime> ());
		Assert.All (drops, d => Assert.Equal (1, d.speedMultiplier));
	}

	[Fact]
	public void StunSendsStunExitedUpItsParentsAfterTenSeconds () {
		Program.Setup ();
		// two stunned at once, each on its own timer
		StunListener[] parents = new StunListener[2];
		for (int i = 0; i < parents.Length; i++) {
			parents[i] = new GameObject ("Stunned").AddComponent<StunListener> ();
			GameObject child = new GameObject ("Stun");
			child.transform.parent = parents[i].transform;
			child.AddComponent<Stun> ();
		}
		// wait 9.9 runs 297 frames and wait 0.2 six more, so ten seconds falls between the two
		// checks.
		Program.Command ("wait 9.9");
		Assert.All (parents, p => Assert.False (p.exited));
		Program.Command ("wait 0.2");
		Assert.All (parents, p => Assert.True (p.exited));
	}

	/// <summary>
	/// A private method is enough, since Call looks up non-public methods too.
	/// </summary>
	class StunListener : MonoBehaviour {
		public bool exited;

		void StunExited () {
			exited = true;
		}
	}

	[Fact]
	public void HeroDropPopupAndComboTextAnimate () {
		Game.Start ("3");
		AnimationCharacter hero = Game.Hero.GetComponent<AnimationCharacter> ();
		Assert.Equal (hero.idleNormal, Shown (hero.renderer, 1));
		// Pixel 900 lies at world x 6.5625, right of the hero.
		Program.Command ("hold 900 320");
		Assert.Equal (hero.runNormal, Shown (hero.renderer, 0.4f));
		Program.Command ("release");

		GameObject drop = Game.Manager.listDrops.Cast<GameObject> ().First (d => d.renderer.enabled);
		// Equivalent ignores order, so the drop may start anywhere in its cycle.
		Assert.Equivalent (drop.GetComponent<AnimationDrop> ().frames, Shown (drop.renderer, 0.4f));

		for (int i = 0; i < 4; i++) Game.Catch ("prefab_pieChoco");
		TextMesh streak = Assert.Single (Game.Find<TextMesh> ());
		Game.Catch ("prefab_pill");
		Game.MoveHeroAway ();
		AnimationModePopup popup = Assert.Single (Game.Find<AnimationModePopup> ());
		Assert.Equal (hero.transformation.Skip (1).Concat (hero.idleSpeedUp), Shown (hero.renderer, 1.3f));
		Assert.Equal (popup.speedUp, popup.frames);

		Program.Command ("wait 3");
		// The implicit bool is false once destroyed, yet the reference still reads its last
		// position.
		Assert.False (streak);
		Assert.Equal (-4.5f + 1 + 0.5f, streak.transform.position.y, 1);
		Assert.InRange (popup.renderer.material.color.a, 0.9f, 0.95f);
		Program.Command ("wait 50");
		Assert.False (popup);
	}

	// the frames a renderer shows over that time, in order, each once
	static Texture[] Shown (Renderer renderer, float seconds) {
		System.Collections.Generic.List<Texture> seen = new System.Collections.Generic.List<Texture> ();
		for (float t = 0; t < seconds; t += 1 / 30f) {
			Engine.Frame (1 / 30f);
			if (!seen.Contains (renderer.material.mainTexture)) seen.Add (renderer.material.mainTexture);
		}
		return seen.ToArray ();
	}
}
