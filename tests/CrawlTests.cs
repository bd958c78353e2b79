/*
 * Checks the crawl scene through the player's camera. The constructor's first frame lets the game
 * set up its level, and each step after that is a button held for one frame and then let go for
 * half a second. Where rounds the player's cell and forward vector, so the checks are free of
 * float noise.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The player starts at row 18, column 8, facing east (column up); Where gives its cell and facing.
public class CrawlTests : Host {
	readonly GameObject player;

	public CrawlTests() {
		player = Program.Crawl().playercam;
		Engine.Frame(0.02f);
	}

	string Where() {
		Vector3 cell = player.transform.localPosition, ahead = player.transform.localRotation * Vector3.forward;
		return $"{Math.Round(cell.x)},{Math.Round(cell.z)} facing {Math.Round(ahead.x)},{Math.Round(ahead.z)}";
	}

	/// <summary>
	/// Instantiated copies carry the prefab's name plus "(Clone)", so this counts what the level
	/// placed from each blank prefab and leaves the prefabs themselves out.
	/// </summary>
	static int Count(string name) => Engine.scene.Count(g => g.name == name + "(Clone)");

	[Fact]
	public void TheCrawlOpensACoffinAndEndsAtTheMonster() {
		Assert.Equal((188, 223, 2, 2), (Count("wall"), Count("floor"), Count("coffin"), Count("monster")));
		Press("up", 11);
		Press("right");
		Press("up", 11);
		Press("left");
		Press("up", 4);
		Assert.Equal("29,23 facing 0,1", Where());
		Press("right");
		// Holding up for only two frames starts the step toward the coffin, so the player has
		// already left 29,23 when it is checked.
		Engine.Hold("up");
		Engine.Frame(0.02f);
		Engine.Frame(0.02f);
		Assert.NotEqual(new Vector3(29, 0, 23), player.transform.position);
		// Finishing that press puts the player back at 29,23: the coffin stops the step, opens and
		// plays the bed clip.
		Press("up");
		Near(new Vector3(29, 0, 23), player.transform.position);
		Assert.Equal(1, Count("open coffin"));
		Assert.Equal(new[] { "bed" }, Engine.played.Select(c => c.name));
		Press("left");
		Press("up", 2);
		Press("right");
		Press("up");
		Press("left");
		Press("up", 9);
		Assert.Equal("30,34 facing 0,1", Where());
		// The long walk plays nothing new, so the bed clip is still the only one.
		Assert.Single(Engine.played);
		Press("up");
		Assert.Equal("monster", Engine.played.Last().name);
		// The step into the monster plays its clip but loads nothing; only the next press loads
		// revealscene.
		Assert.Equal("", Application.loadedLevelName);
		Press("up");
		Assert.Equal("revealscene", Application.loadedLevelName);
	}

	[Fact]
	public void WallsBlockStepsForwardAndBack() {
		// Of two back steps from 18,8 only the first moves and a wall stops the second, with the
		// facing kept; the same happens after turning north.
		Press("down", 2);
		Assert.Equal("18,7 facing 0,1", Where());
		Press("left");
		Press("up", 2);
		Assert.Equal("17,7 facing -1,0", Where());
	}

	[Fact]
	public void MovesAnimateWithAHopAndInputWaitsForThem() {
		// At 0.1 s into the turn the forward vector lies between the two headings, so its
		// components, about -0.7 and 0.7, round to -1 and 1.
		Engine.Hold("left");
		Run(0.1f);
		Assert.Equal("18,8 facing -1,1", Where());
		Engine.Hold();
		// Left was held for 0.1 s and gave a single turn.
		Run(0.5f);
		Assert.Equal("18,8 facing -1,0", Where());
		Press("right");
		// Up held for 0.14 s gives one step, to 18,9, and lifts y above 0 on the way.
		Engine.Hold("up");
		Run(0.1f);
		Assert.True(player.transform.position.y > 0);
		Run(0.04f);
		Engine.Hold();
		Run(0.5f);
		Assert.Equal("18,9 facing 0,1", Where());
	}
}
