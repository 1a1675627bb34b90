using OldFingerGestures;
using UnityEngine;
using Xunit;

public class JointMoverTests
{
	static Vector2 OnScreen(float x, float y)
	{
		Vector3 point = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0.0f));
		return new Vector2(point.x, point.y);
	}

	// Long-press the bridge plane at 'press', drag the finger to 'to' and lift it there.
	static void LongPressAndDrag(Vector2 press, Vector2 to)
	{
		FingerGestures.SimulateLongPress(OnScreen(press.x, press.y));
		FingerGestures.SimulateDragMove(OnScreen(press.x, press.y), OnScreen(to.x, to.y));
		FingerGestures.SimulateFingerUp(OnScreen(to.x, to.y));
		EngineHost.RunFrame();
	}

	[Fact]
	public void AFreeJointDraggedTwoCellsMovesWithItsLinksAndOneUndoPutsItBack()
	{
		BridgeController bridge = TestGame.StartLevel(0, 0);
		string[] built = BridgeTests.BuildSmallBridge(bridge);

		LongPressAndDrag(new Vector2(0, 1), new Vector2(0, 3));

		Assert.Null(bridge.GetJointAt(new Vector2(0, 1)));
		Assert.Contains("Steel (0.0, 0.0)(0.0, 3.0)", BridgeTests.Links(bridge));
		Assert.DoesNotContain("Steel (0.0, 0.0)(0.0, 1.0)", BridgeTests.Links(bridge));
		bridge.Undo();
		EngineHost.RunFrame();
		Assert.Equal(built, BridgeTests.Links(bridge));
		Assert.DoesNotContain(EngineHost.Log, line => line.StartsWith("Warning: ") || line.StartsWith("Error: "));
	}

	[Theory]
	[InlineData(0, 1, -2, -1)] // into the ground: back on lift
	[InlineData(-1, 0, -1, 1)] // a grounded joint is not selected
	[InlineData(0, 1.35f, 0, 1.55f)] // shorter than the minimum drag distance, though into the next cell
	[InlineData(0, 1, 0, 3, 3000)] // the bridge costs more than the level's budget: back on lift
	public void AJointIsNotMoved(float pressX, float pressY, float toX, float toY, int budget = 10000)
	{
		BridgeController bridge = TestGame.StartLevel(0, 0);
		string[] built = BridgeTests.BuildSmallBridge(bridge);
		LevelController.Instance.budget = budget;

		LongPressAndDrag(new Vector2(pressX, pressY), new Vector2(toX, toY));

		Assert.Equal(built, BridgeTests.Links(bridge));
		Assert.Equal(new Vector3(0, 1, 0), bridge.GetJointAt(new Vector2(0, 1)).transform.position);
	}
}
