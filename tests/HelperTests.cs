using System;
using UnityEngine;
using Xunit;

public class HelperTests
{
	[Fact]
	public void TimerCountsOnlyWhileActiveAndStopsWhenTriggered()
	{
		Timer timer = new Timer(2.0f);
		timer.Update(1.0f);
		Assert.Equal(0.0f, timer.passedDuration);

		timer.Start();
		timer.Update(1.5f);
		Assert.Equal(0.75f, timer.Progress());
		Assert.False(timer.IsTriggered());
		timer.Update(1.0f);
		Assert.True(timer.IsTriggered());
		Assert.False(timer.IsActive());
		Assert.Equal(1.0f, timer.Progress());

		timer.Stop();
		Assert.Equal(0.0f, timer.passedDuration);
	}

	[Fact]
	public void TimerRefusesNoDurationAndNegativeTime()
	{
		Assert.Throws<ArgumentOutOfRangeException>(() => new Timer(0.0f));
		Timer timer = new Timer(1.0f);
		timer.Start();
		Assert.Throws<ArgumentOutOfRangeException>(() => timer.Update(-0.1f));
	}

	[Theory]
	[InlineData("plain", "plain")]
	[InlineData("\"quoted\"", "quoted")]
	[InlineData("\"say \"\"hi\"\"\"", "say \"hi\"")]
	[InlineData("2\"\" wide", "2\" wide")]
	public void TableReaderUnquotesCellsOnEveryLineEnding(string cell, string text)
	{
		TabDelimitedTableReader reader = new TabDelimitedTableReader("key\t" + cell + "\r\nsecond\r" + "third\n");

		Assert.Equal(new[] { "key", text }, reader.GetRow(0));
		Assert.Equal(new[] { "third" }, reader.GetRow(2));
		Assert.Equal(4, reader.rowCount);
	}

	[Theory]
	[InlineData(true, 0.9f, 1.0f, true)]
	[InlineData(true, 1.1f, 1.0f, false)]
	[InlineData(true, 1.1f, 2.0f, true)]
	[InlineData(false, 0.9f, 1.0f, true)]
	[InlineData(false, 1.1f, 1.0f, false)]
	[InlineData(false, 1.1f, 2.0f, true)]
	public void BoxOrSphereOverlapsASphereByTheirScaledSizes(bool box, float sphereX, float scale, bool overlap)
	{
		EngineHost.Reset(TestFolders.NewDataFolder());
		GameObject first = new GameObject("First");
		first.transform.localScale = Vector3.one * scale;
		Collider collider = box ? first.AddComponent<BoxCollider>() : first.AddComponent<SphereCollider>();
		SphereCollider sphere = new GameObject("Sphere").AddComponent<SphereCollider>();
		sphere.transform.position = new Vector3(sphereX, 0.0f, 0.0f);

		Assert.Equal(overlap, UnityExtensions.DoCollidersOverlap(collider, sphere));
		Assert.Equal(overlap, UnityExtensions.DoCollidersOverlap(sphere, collider));
	}

	[Fact]
	public void TwoBoxesAreNotComparedAndLogAnError()
	{
		EngineHost.Reset(TestFolders.NewDataFolder());
		BoxCollider box = new GameObject("Box").AddComponent<BoxCollider>();

		Assert.False(UnityExtensions.DoCollidersOverlap(box, (Collider)box));
		Assert.Contains("Error: unsupported collider types", EngineHost.Log);
	}
}
