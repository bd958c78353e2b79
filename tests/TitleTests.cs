using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests : Host {
	readonly Transform light;

	public TitleTests() {
		light = new GameObject("light").transform;
		var title = Add<TitleScript>("title");
		(title.light, title.select, title.change) = (light, new AudioClip { name = "select" }, new AudioClip { name = "change" });
	}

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
}
