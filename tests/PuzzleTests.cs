/*
 * Checks the puzzle scripts one by one. Each test loads a level, lays out Level things and sets
 * the script's fields directly. It then runs 0.1 s frames or touches and reads back states,
 * colours, sprites, colliders, positions and sounds. Timed scripts are checked on both sides of
 * their wait by counting frames. Random ones are checked by properties that hold for any outcome,
 * such as sets of values and equal or differing states.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PuzzleTests
{
	[Fact]
	public void TracingASequenceInOrderRunsItOnceAndLiftingEarlyStartsOver()
	{
		Level.Load("scene8");
		GameObject[] points = { Level.Thing("p1", -3, 0), Level.Thing("p2", 0, 0), Level.Thing("p3", 3, 0) };
		GameObject cage = Level.Thing("klatka", 0, -4, 0);
		GameObject line = new GameObject("linia");
		line.AddComponent<LineRenderer>();
		DaDSequence sequence = new GameObject("sekwencja").AddComponent<DaDSequence>();
		sequence.touchInputMask = 1;
		sequence.objects = points;
		// Lines are drawn, the next point is shown red, and the points are hidden once the
		// sequence is done.
		sequence.drawLines = sequence.newStateAsRed = sequence.hideWhenFinished = true;
		// linia's own LineRenderer stays in every count below, hence the - 1 and the single
		// renderer left after a lift.
		sequence.lineElement = line;
		sequence.stateTo = new[] { new DaDAction { obj = cage, actionType = DadActionType.ADD, value = 1 } };
		Level.Frames(1);

		Level.Touch(-3, 0, TouchPhase.Began);
		Level.Touch(0, 0, TouchPhase.Moved);
		// After p1 and p2, both are green and p3, not yet reached, is red.
		Assert.Equal(new[] { Color.green, Color.green, Color.red }, points.Select(Level.Colour));
		Assert.Equal(2, Object.FindObjectsOfType<LineRenderer>().Length - 1);
		// Lifting at p2 resets the colours and removes the drawn lines.
		Level.Touch(0, 0, TouchPhase.Ended);
		Assert.Equal(new[] { Color.white, Color.white, Color.white }, points.Select(Level.Colour));
		Assert.Single(Object.FindObjectsOfType<LineRenderer>());

		// Starting at p2 skips p1, so the cage does not change.
		Level.Trace(0, 0, 3, 0);
		Assert.Equal(0, Level.State(cage));
		// The full trace in order adds 1 to the cage and hides all three points.
		Level.Trace(-3, 0, -1.5f, 0, 0, 0, 1.5f, 0, 3, 0);
		Assert.Equal(1, Level.State(cage));
		Assert.All(points, p => Assert.False(p.activeSelf));
		Assert.Single(Object.FindObjectsOfType<LineRenderer>());
	}

	[Fact]
	public void TheSpriteAndColliderFollowTheStateAfterTheWait()
	{
		Level.Load("scene5");
		GameObject hippo = Level.Thing("hipopotam", 0, 0, 0);
		Sprite own = new Sprite { name = "sucho" }, wet = new Sprite { name = "mokro" };
		hippo.GetComponent<SpriteRenderer>().sprite = own;
		DaDAnimationState frames = hippo.AddComponent<DaDAnimationState>();
		// State 0 uses the object's own sprite, with the collider set from it. States 1 to 2 use
		// wet after a 1 s wait, with the collider off.
		frames.frames = new[] {
			new DaDAnimationStateElement { myStateFrom = 0, myStateTo = 0, selfSprite = true, colidor2d = D2DColidorEnabled.BASE_ON_SPRITE },
			new DaDAnimationStateElement { myStateFrom = 1, myStateTo = 2, sprite = wet, waittime = 1, colidor2d = D2DColidorEnabled.NO } };
		Level.Frames(1);
		hippo.GetComponent<DaDState>().state = 2;
		// 5 frames make 0.5 s, under the wait, so the sprite is still own; 7 more make 1.2 s, past
		// it.
		Level.Frames(5);
		Assert.Same(own, hippo.GetComponent<SpriteRenderer>().sprite);
		Level.Frames(7);
		Assert.Same(wet, hippo.GetComponent<SpriteRenderer>().sprite);
		Assert.False(hippo.GetComponent<BoxCollider2D>().enabled);
		// The state 0 element has no wait, so one frame is enough.
		hippo.GetComponent<DaDState>().state = 0;
		Level.Frames(1);
		Assert.Same(own, hippo.GetComponent<SpriteRenderer>().sprite);
		Assert.True(hippo.GetComponent<BoxCollider2D>().enabled);
	}

	static DaDAction act(GameObject obj, DadActionType type, int value)
	{
		// Unlike the DaDTests helper, this fills animatorParam with an empty string.
		return new DaDAction { obj = obj, actionType = type, value = value, animatorParam = "" };
	}

	[Fact]
	public void AStateHeldInRangeFiresTheActionsEverySoManySeconds()
	{
		Level.Load("scene11");
		GameObject source = Level.Thing("slon", 0, 0, 1);
		GameObject set = Level.Thing("a", 2, 0, 0), add = Level.Thing("b", 4, 0, 0), decrease = Level.Thing("c", 6, 0, 0);
		Animator animator = set.AddComponent<Animator>();
		DaDAction param = act(set, DadActionType.SET, 5);
		param.animatorParam = "woda";
		// The animator parameter is added to, not set: woda goes 0, 3, 6 as the actions fire,
		// while set stays 5.
		param.animatorParamType = DadActionType.ADD;
		param.animatorValue = 3;
		StateModify modify = new GameObject("czas").AddComponent<StateModify>();
		modify.source = source;
		modify.sourceStateFrom = 1;
		modify.sourceStateTo = 2;
		modify.seconds = 1;
		modify.actions = new[] { param, act(add, DadActionType.ADD, 2), act(decrease, DadActionType.DECREASE, 1) };
		// 9 frames make 0.9 s, short of the 1 s period, so nothing has fired; 6 more make 1.5 s
		// and one firing.
		Level.Frames(9);
		Assert.Equal(0, Level.State(add));
		Level.Frames(6);
		Assert.Equal(new[] { 5, 2, -1 }, new[] { set, add, decrease }.Select(Level.State));
		Assert.Equal(3, animator.GetInteger("woda"));
		// At 2.5 s comes a second firing: add 4, decrease -2, woda 6.
		Level.Frames(10);
		Assert.Equal(new[] { 5, 4, -2 }, new[] { set, add, decrease }.Select(Level.State));
		Assert.Equal(6, animator.GetInteger("woda"));

		// State 3 leaves the 1 to 2 range, so 30 frames, or 3 s, fire nothing more.
		source.GetComponent<DaDState>().state = 3;
		Level.Frames(30);
		Assert.Equal(4, Level.State(add));
	}

	[Fact]
	public void TheRandomVariantFiresOneOfItsActionSets()
	{
		Level.Load("scene12");
		GameObject source = Level.Thing("delfin", 0, 0, 1), target = Level.Thing("pilka", 2, 0, 0);
		StateModifyRandom modify = new GameObject("czas").AddComponent<StateModifyRandom>();
		modify.source = source;
		modify.sourceStateFrom = modify.sourceStateTo = 1;
		modify.seconds = 1;
		modify.actionsMultiples = new[] {
			new ElementState { actions = new[] { act(target, DadActionType.SET, 1) } },
			new ElementState { actions = new[] { act(target, DadActionType.SET, 2) } } };
		// 15 frames, or 1.5 s, allow a firing; target started at 0, so a 1 or a 2 shows that one
		// set ran.
		Level.Frames(15);
		Assert.Contains(Level.State(target), new[] { 1, 2 });
	}

	[Fact]
	public void RandomLayoutsAndStatesAreSetAtStart()
	{
		Level.Load("scene16");
		GameObject[] things = Enumerable.Range(0, 30).Select(i => Level.Thing("r" + i, i, 0, 0)).ToArray();
		PositionRandom layout = new GameObject("uklad").AddComponent<PositionRandom>();
		// Places r0 to r2 on the three points at y 10 to 12; sorted y values of 10, 11, 12 show
		// each place used once.
		layout.objects = things.Take(3).ToArray();
		layout.positions = Enumerable.Range(0, 3).Select(i => Level.Thing("miejsce" + i, 0, 10 + i)).ToArray();
		RandomObjectsStates distinct = new GameObject("rozne").AddComponent<RandomObjectsStates>();
		// Three objects and the three states 1 to 3: each state is used once.
		distinct.objects = things.Skip(3).Take(3).ToArray();
		distinct.minimumState = 1;
		distinct.maximumState = 3;
		RandomPairStates groups = new GameObject("grupy").AddComponent<RandomPairStates>();
		// Objects in one list share one state, and different lists get different states; with
		// range 1 to 2, the two lists take both values.
		groups.onlyOneStateChosen = true;
		groups.objects = new[] {
			new RandomPairStatesList { gameObject = things.Skip(6).Take(2).ToArray(), minimumState = 1, maximumState = 2 },
			new RandomPairStatesList { gameObject = things.Skip(8).Take(1).ToArray(), minimumState = 1, maximumState = 2 } };
		RandomStates chosen = new GameObject("wybrane").AddComponent<RandomStates>();
		// Exactly two of r9 to r13 get activeState 7, and the other three get deactiveState 8.
		chosen.minimumObjectStated = chosen.maximumObjectStated = 2;
		chosen.objects = things.Skip(9).Take(5).Select(g => new RandomObject { gameObject = g, activeState = 7, deactiveState = 8 }).ToArray();
		// Each of r14 to r29 gets its own state in 1 to 2, and the assertion needs both values to
		// appear across the sixteen objects.
		foreach (GameObject g in things.Skip(14))
		{
			RandomObjectState one = g.AddComponent<RandomObjectState>();
			one.minimumState = 1;
			one.maximumState = 2;
		}
		Level.Frames(1);

		Assert.Equal(new[] { 10f, 11f, 12f }, things.Take(3).Select(g => g.transform.position.y).OrderBy(y => y));
		Assert.Equal(new[] { 1, 2, 3 }, things.Skip(3).Take(3).Select(Level.State).OrderBy(s => s));
		Assert.Equal(Level.State(things[6]), Level.State(things[7]));
		Assert.NotEqual(Level.State(things[6]), Level.State(things[8]));
		Assert.Equal(new[] { 7, 7, 8, 8, 8 }, things.Skip(9).Take(5).Select(Level.State).OrderBy(s => s));
		Assert.Equal(new[] { 1, 2 }, things.Skip(14).Select(Level.State).Distinct().OrderBy(s => s));
	}

	[Fact]
	public void AClickStepsASelectableObjectAndItsContour()
	{
		Level.Load("scene22");
		GameObject bed = Level.Thing("lozko", 0, 0, 0);
		GameObject contour = new GameObject("contour");
		contour.transform.parent = bed.transform;
		AudioClip clip = new AudioClip { name = "klik" };
		SelectableObject selectable = bed.AddComponent<SelectableObject>();
		selectable.audioClip = clip;
		// 0 goes to 1 and 1 goes to 2; state 2 has no change.
		selectable.stateMachine = new[] { new SOStateChange { fromDadState = 0, toDadState = 1 }, new SOStateChange { fromDadState = 1, toDadState = 2 } };
		selectable.contours = new[] { new SOStateContour { state = 0, visible = false }, new SOStateContour { state = 1, visible = true }, new SOStateContour { state = 2, visible = false } };
		Level.Frames(1);
		Assert.False(contour.activeSelf);
		Level.Click(0, 0);
		Assert.Equal(1, Level.State(bed));
		Assert.True(contour.activeSelf);
		Level.Click(0, 0);
		// The first of two more clicks moves to 2. The second finds no change from 2, so the clip
		// plays only twice in all.
		Level.Click(0, 0);
		Assert.Equal(2, Level.State(bed));
		Assert.False(contour.activeSelf);
		Assert.Equal(new[] { clip, clip }, Level.audio.playing);
	}

	[Fact]
	public void AFingerDragsARigidBodyUntilItHitsItsTarget()
	{
		Level.Load("scene21");
		GameObject ball = Level.Thing("pilka", -3, 0, 1), wall = Level.Thing("sciana", -3, 3, 0), target = Level.Thing("cel", -3, -2, 0);
		ball.AddComponent<Rigidbody2D>();
		MoveRigibody move = ball.AddComponent<MoveRigibody>();
		move.touchInputMask = 1;
		move.collisionObject = target;
		move.newStateAfterCollision = 4;
		Level.Frames(1);
		// The ball ends at y 1.6; the last move to (2, -3) leaves it there before the lift.
		Level.Trace(-3, 0, -3, 0.8f, -3, 1.6f, 2, -3);
		Assert.Equal(1.6f, ball.transform.position.y, 3);
		// At y 2.4 the ball's box, 1.9 to 2.9, meets sciana's 2.5 to 3.5. sciana is not the
		// collisionObject, so the state stays 1.
		Level.Trace(-3, 1.6f, -3, 2.4f);
		Assert.Equal(1, Level.State(ball));
		// At y -1.2 the ball's box, -1.7 to -0.7, meets cel's -2.5 to -1.5, so the state becomes
		// newStateAfterCollision 4.
		Level.Trace(-3, 2.4f, -3, 1.6f, -3, 0.8f, -3, 0, -3, -0.8f, -3, -1.2f);
		Assert.Equal(4, Level.State(ball));
	}

	[Fact]
	public void OnlyAGateInStateTenPassesItsStateOn()
	{
		Level.Load("scene21");
		GameObject player = Level.Thing("gracz", 0, 0, 1);
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<scene21_colision>();
		Level.Thing("brama_2", 3, 0, 5);
		Level.Thing("sciana", 0, 3, 10);
		Level.Thing("brama_1", -3, 0, 10);
		// brama_2 in state 5 at (3, 0) and sciana in state 10 at (0, 3) are overlapped in turn
		// without changing the player's state.
		foreach (float[] xy in new[] { new[] { 2.5f, 0 }, new[] { 0, 2.5f } })
		{
			player.GetComponent<Rigidbody2D>().MovePosition(new Vector2(xy[0], xy[1]));
			Level.Frames(1);
			Assert.Equal(1, Level.State(player));
		}
		// brama_1, in state 10, passes 10 on to the player.
		player.GetComponent<Rigidbody2D>().MovePosition(new Vector2(-2.5f, 0));
		Level.Frames(1);
		Assert.Equal(10, Level.State(player));
	}
}
