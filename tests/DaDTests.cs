/*
 * Drives DaD through simulated touches on two Level things, kot at (-3, 0) and kosz at (3, 0). It
 * checks the states, colours, positions, sounds and animations that its drop, click and move rules
 * produce. Each test builds its rules with act and rule, loads the level, then calls start, which
 * adds the DaD and runs frames before any input counts. The touches go through Level, one 0.1 s
 * frame each.
 */
using System;
using UnityEngine;
using Xunit;

public class DaDTests
{
	/// <summary>
	/// Rebuilt by load; xUnit makes a new instance for every test, so nothing carries over between
	/// tests.
	/// </summary>
	GameObject kot, kosz;

	static DaDAction act(GameObject obj, DadActionType type, int value)
	{
		return new DaDAction { obj = obj, actionType = type, value = value };
	}

	/// <summary>
	/// A rule from a source in state 1 to a destination in states 0 to 9.
	/// </summary>
	static DaDElement rule(DadDragType type, GameObject source, GameObject destination, params DaDAction[] actions)
	{
		// destationStateFrom is left at 0, so the destination range is 0 to 9.
		return new DaDElement { dragType = type, source = source, destation = destination, myStateFrom = 1, myStateTo = 1, destationStateTo = 9, stateTo = actions };
	}

	/// <summary>
	/// A level with kot (state 1) at (-3, 0) and kosz (state 0) at (3, 0).
	/// </summary>
	void load()
	{
		Level.Load("scene4");
		kot = Level.Thing("kot", -3, 0, 1);
		kosz = Level.Thing("kosz", 3, 0, 0);
	}

	/// <summary>
	/// Adds a DaD with these rules and runs it, by default past its two-second start delay.
	/// </summary>
	static void start(DaDElement[] rules, DaDElementComplex[] complex = null, DaDPair[] pairs = null, int frames = 21)
	{
		DaD dad = new GameObject("dad").AddComponent<DaD>();
		// Mask 1 picks layer 0 only.
		dad.touchInputMask = 1;
		dad.behaviours = rules;
		// Null lists become empty arrays, so DaD gets an array for each kind of rule.
		dad.complexbehaviours = complex ?? new DaDElementComplex[0];
		dad.pairbehaviours = pairs ?? new DaDPair[0];
		// The default 21 frames make 2.1 s at 0.1 s a frame.
		Level.Frames(frames);
	}

	[Fact]
	public void ADropOnTheDestinationRunsTheRuleAndPutsTheObjectBack()
	{
		load();
		AudioClip clip = new AudioClip { name = "brawo" };
		DaDAction setKot = act(kot, DadActionType.SET, 5);
		setKot.audioClip = clip;
		start(new[] { rule(DadDragType.DROP, kot, kosz, setKot, act(kosz, DadActionType.ADD, 2)) });

		Level.Touch(-3, 0, TouchPhase.Began);
		Level.Touch(0, 0, TouchPhase.Moved);
		// Halfway, at x 0, kot is tinted green and follows the finger.
		Assert.Equal(Color.green, Level.Colour(kot));
		Assert.Equal(0, kot.transform.position.x, 3);
		Level.Touch(3, 0, TouchPhase.Moved);
		Level.Touch(3, 0, TouchPhase.Ended);
		// kot's action sets 5; kosz gets 2 added to its 0.
		Assert.Equal(5, Level.State(kot));
		Assert.Equal(2, Level.State(kosz));
		Assert.Equal(new[] { clip }, Level.audio.playing);
		// After the drop, kot is back at its start and white, with its collider enabled.
		Assert.Equal(new Vector3(-3, 0, 0), kot.transform.position);
		Assert.Equal(Color.white, Level.Colour(kot));
		Assert.True(kot.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void ATapRunsAClickRuleWithItsAnimationAndAnimatorParameter()
	{
		load();
		Animator animator = kot.AddComponent<Animator>();
		Animation animation = kot.AddComponent<Animation>();
		DaDAction wave = act(kot, DadActionType.SET, 2);
		wave.animationClip = new AnimationClip { name = "machanie" };
		wave.animatorParam = "radosc";
		wave.animatorValue = 3;
		DaDAction shortName = act(kosz, DadActionType.DECREASE, 1);
		shortName.animatorParam = "ab";
		shortName.animatorValue = 7;
		start(new[] { rule(DadDragType.CLICK, kot, null, wave, shortName) });

		Level.Tap(-3, 0);
		Assert.Equal(2, Level.State(kot));
		// kosz goes from 0 to -1 by DECREASE 1.
		Assert.Equal(-1, Level.State(kosz));
		Assert.True(animation.IsPlaying("machanie"));
		Assert.Equal(3, animator.GetInteger("radosc"));
		// The two-letter parameter ab stays at 0, though its action gives 7.
		Assert.Equal(0, animator.GetInteger("ab"));
	}

	[Fact]
	public void HoveringOverAMoveRuleFiresItOncePerQuarterSecondOfMoves()
	{
		load();
		start(new[] { rule(DadDragType.MOVE, kot, kosz, act(kosz, DadActionType.ADD, 1)) });
		Level.Touch(-3, 0, TouchPhase.Began);
		// Each move is a 0.1 s frame; the count rises on the third and fifth moves.
		int[] expected = { 0, 0, 1, 1, 2 };
		for (int i = 0; i < expected.Length; i++)
		{
			// (i % 2) * 0.1 alternates x between 3 and 3.1, so each touch moves while staying on
			// kosz.
			Level.Touch(3 + (i % 2) * 0.1f, 0, TouchPhase.Moved);
			Assert.Equal(expected[i], Level.State(kosz));
		}
	}

	[Fact]
	public void AnObjectOutsideEveryRuleCannotBeDragged()
	{
		load();
		// State 3 is outside the source range of 1 to 1.
		kot.GetComponent<DaDState>().state = 3;
		start(new[] { rule(DadDragType.DROP, kot, kosz, act(kosz, DadActionType.SET, 5)) });
		Level.Trace(-3, 0, 0, 0, 3, 0);
		Assert.Equal(new Vector3(-3, 0, 0), kot.transform.position);
		Assert.Equal(0, Level.State(kosz));
	}

	[Fact]
	public void ACopyActionCopiesTheSourceState()
	{
		load();
		// With value 0, COPY still gives kosz kot's state 1.
		start(new[] { rule(DadDragType.DROP, kot, kosz, act(kosz, DadActionType.COPY, 0)) });
		Level.Trace(-3, 0, 3, 0);
		Assert.Equal(1, Level.State(kosz));
	}

	[Fact]
	public void AComplexRuleFiresForEachSourceAndDestinationWithItsPlaceholdersResolved()
	{
		Level.Load("scene4");
		GameObject[] sources = { Level.Thing("a1", -3, 2), Level.Thing("a2", -3, -2) };
		GameObject[] destinations = { Level.Thing("b1", 3, 2, 0), Level.Thing("b2", 3, -2, 0) };
		GameObject tail = Level.Thing("a1_ogon", -6, 4, 0), dstTail = Level.Thing("b2_ogon", 6, 4, 0);
		DaDElementComplex complex = new DaDElementComplex { dragType = DadDragType.DROP, source = sources, destation = destinations, myStateFrom = 1, myStateTo = 1, destationStateTo = 9 };
		// The actions name src, dst, src_ogon and dst_ogon. The first two stand for the dragged
		// source and its destination; the others stand for objects named after those two with
		// _ogon appended.
		complex.stateTo = new[] {
			act(new GameObject("src"), DadActionType.SET, 2), act(new GameObject("dst"), DadActionType.ADD, 1),
			act(new GameObject("src_ogon"), DadActionType.SET, 7), act(new GameObject("dst_ogon"), DadActionType.SET, 8) };
		GameObject c = Level.Thing("c", 0, 4), cTail = Level.Thing("c_ogon", 0, -4, 0);
		DaDElementComplex click = new DaDElementComplex { dragType = DadDragType.CLICK, source = new[] { c }, destation = new GameObject[0], myStateFrom = 1, myStateTo = 1 };
		click.stateTo = new[] { act(new GameObject("src_ogon"), DadActionType.SET, 3) };
		start(new DaDElement[0], new[] { complex, click });

		// a1 onto b2 sets a1 to 2, b2 to 1, a1_ogon to 7 and b2_ogon to 8. a2 onto b1 sets a2 and
		// b1, while a2_ogon and b1_ogon do not exist. The tap sets c_ogon to 3.
		Level.Trace(-3, 2, 3, -2);
		Level.Trace(-3, -2, 3, 2);
		Level.Tap(0, 4);
		Assert.Equal(new[] { 2, 2, 1, 1, 7, 8, 3 }, Array.ConvertAll(new[] { sources[0], sources[1], destinations[0], destinations[1], tail, dstTail, cTail }, Level.State));
	}

	[Fact]
	public void AMixedPairWorksBothWaysAndAPlainPairOneWay()
	{
		load();
		GameObject a = Level.Thing("a", -3, 3, 1), b = Level.Thing("b", 3, 3, 1);
		DaDPair pairs = new DaDPair { dragType = DadDragType.DROP, myStateFrom = 0, myStateTo = 9, destationStateTo = 9 };
		pairs.pairs = new[] { new DaDSinglePair { source = kot, destation = kosz, mixed = true }, new DaDSinglePair { source = a, destation = b } };
		pairs.stateTo = new[] { act(new GameObject("dst"), DadActionType.ADD, 1) };
		start(new DaDElement[0], null, new[] { pairs });

		// kot onto kosz adds 1 to kosz. kosz, now 1, dropped back onto kot adds 1 to kot because
		// the pair is mixed. b onto a changes nothing for the plain pair.
		Level.Trace(-3, 0, 3, 0);
		Level.Trace(3, 0, -3, 0);
		Level.Trace(3, 3, -3, 3);
		Assert.Equal(new[] { 2, 1, 1, 1 }, Array.ConvertAll(new[] { kot, kosz, a, b }, Level.State));
	}

	/// <summary>
	/// Whether a drop of kot (state 1) on kosz (koszState) runs a rule whose ranges, 5 to 9 on both
	/// sides, hold neither state, once setup has added a list or a likeness.
	/// </summary>
	bool drops(int koszState, Action<DaDElement> setup)
	{
		load();
		kosz.GetComponent<DaDState>().state = koszState;
		DaDElement r = rule(DadDragType.DROP, kot, kosz, act(kosz, DadActionType.SET, 20));
		// The destination range becomes 5 to 9 and the source range 5 to 1.
		r.myStateFrom = r.destationStateFrom = 5;
		setup(r);
		start(new[] { r });
		Level.Trace(-3, 0, 3, 0);
		return Level.State(kosz) == 20;
	}

	[Fact]
	public void ADropNeedsBothStatesInTheirRangeListOrLikeness()
	{
		// In the first case kot passes by its list, but kosz's 0 is outside 5 to 9. In the second,
		// kosz has a list but kot has none. With both lists, the drop runs.
		Assert.False(drops(0, r => r.myStateIn = new[] { 1 }));
		Assert.False(drops(0, r => r.destationsStateIn = new[] { 0 }));
		Assert.True(drops(0, r => { r.myStateIn = new[] { 1 }; r.destationsStateIn = new[] { 0 }; }));
		// Case four: the source range 1 to 1 holds kot, and kosz's 6 is in 5 to 9. Case five:
		// likeness passes with kosz equal to kot at 1. Case six: kosz's 2 passes by its list, but
		// kot's 1 does not match it.
		Assert.True(drops(6, r => r.myStateFrom = 1));
		Assert.True(drops(1, r => r.srcStateLikeDst = r.dstStateLikeDst = true));
		Assert.False(drops(2, r => { r.srcStateLikeDst = r.dstStateLikeDst = true; r.destationsStateIn = new[] { 2 }; }));
	}

	[Fact]
	public void NothingStartsInTheFirstTwoSecondsAndARuleWaitsOutItsCooldown()
	{
		load();
		DaDElement click = rule(DadDragType.CLICK, kot, null, act(kosz, DadActionType.ADD, 1));
		// A one-second wait between firings of this rule.
		click.waittime = 1;
		// Five frames make 0.5 s, inside the two-second start delay, so the first tap does
		// nothing.
		start(new[] { click }, frames: 5);
		Level.Tap(-3, 0);
		Assert.Equal(0, Level.State(kosz));
		// 15 more frames bring the clock to 2.2 s. The first tap then fires, and the second comes
		// 0.2 s later, inside the wait.
		Level.Frames(15);
		Level.Tap(-3, 0);
		Level.Tap(-3, 0);
		Assert.Equal(1, Level.State(kosz));
		// Ten frames later the 1 s wait has passed, so the next tap fires again.
		Level.Frames(10);
		Level.Tap(-3, 0);
		Assert.Equal(2, Level.State(kosz));
	}
}
