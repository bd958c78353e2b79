/*
 * Checks the title menu, where the light's height marks the chosen item. A change of item plays
 * change, action plays select, and a press that keeps the same item plays nothing and leaves the
 * light where it is.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests : Host {
	readonly Transform light;

	public TitleTests() => light = Program.Title().light;

	static string[] Played() => Engine.played.Select(c => c.name).ToArray();

	[Fact]
	public void ActionStartsTheStreet() {
		Press("action");
		Assert.False(Screen.showCursor);
		Assert.Equal(new[] { "select" }, Played());
		Assert.Equal("StreetScene", Application.loadedLevelName);
	}

	[Fact]
	public void DownSlidesToQuitAndActionQuits() {
		Press("down");
		Assert.Equal(-2.23f, light.position.y, 3);
		Press("action");
		Assert.Equal(new[] { "change", "select" }, Played());
		Assert.True(Engine.quitAsked);
		Assert.Equal("", Application.loadedLevelName);
	}

	[Fact]
	public void APressOnTheSelectedItemDoesNothing() {
		Press("up");
		Assert.Empty(Played());
		Assert.Equal(0, light.position.y);
		// The second down finds quit already chosen, so it adds nothing. The two change clips come
		// from the first down and the up.
		Press("down", 2);
		Press("up");
		Assert.Equal(new[] { "change", "change" }, Played());
		Assert.Equal(-1.1728f, light.position.y, 3);
	}
}
