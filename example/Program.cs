// The start: plays the engine's part for the two scenes played from buttons, with blank objects and
// clips and no art. Each line of standard input holds the buttons it names for one frame, then half a
// second passes with none held, and what came of it is printed.
using System;
using UnityEngine;

public static class Program {
	static int Main(string[] args) {
		Func<string> show;
		if (args is ["title"]) {
			var light = Title().light;
			show = () => $"light at {light.position.y:0.####}";
		} else if (args is ["crawl"]) {
			var player = Crawl().playercam.transform;
			show = () => {
				Vector3 cell = player.localPosition, ahead = player.localRotation * Vector3.forward;
				var facing = Math.Abs(ahead.z) > Math.Abs(ahead.x) ? (ahead.z > 0 ? "east" : "west") : (ahead.x > 0 ? "south" : "north");
				return $"row {Math.Round(cell.x)} column {Math.Round(cell.z)} facing {facing}";
			};
		} else {
			Console.Error.WriteLine("usage: dotnet run --project example -- title|crawl");
			return 2;
		}
		Engine.Frame(0.02f);
		for (string line; !Engine.quitAsked && (line = Console.ReadLine()) != null;) {
			var level = Application.loadedLevelName;
			Press(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			Engine.played.ForEach(clip => Console.WriteLine("clip " + clip.name));
			Engine.played.Clear();
			if (Application.loadedLevelName != level) Console.WriteLine("level " + Application.loadedLevelName);
			Console.WriteLine(Engine.quitAsked ? "quit" : show());
		}
		return 0;
	}

	// Holds the buttons for one frame, then lets go for half a second.
	public static void Press(params string[] buttons) {
		Engine.Hold(buttons);
		Engine.Frame(0.02f);
		Engine.Hold();
		for (int i = 0; i < 25; i++) Engine.Frame(0.02f);
	}

	// The title scene: a light and the menu's script.
	public static TitleScript Title() {
		var title = new GameObject("title").AddComponent<TitleScript>();
		(title.light, title.select, title.change) = (new GameObject("light").transform, Clip("select"), Clip("change"));
		return title;
	}

	// The crawl's scene: a level, the player's camera, blank prefabs, and the game wired to them.
	public static InGame Crawl() {
		var game = new GameObject("game").AddComponent<InGame>();
		(game.level, game.playercam, game.sfx_bed, game.sfx_monster) = (new GameObject("level"), new GameObject("player"), Clip("bed"), Clip("monster"));
		game.playercam.AddComponent<Camera>();
		(game.wallprefab, game.floorprefab) = (new GameObject("wall"), new GameObject("floor"));
		(game.coffinprefab, game.opencoffinprefab, game.monsterprefab) = (Billboard("coffin"), Billboard("open coffin"), Billboard("monster"));
		return game;
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	static GameObject Billboard(string name) {
		var prefab = new GameObject(name);
		prefab.AddComponent<global::Billboard>();
		return prefab;
	}
}
