// The start: plays the engine's part for the two scenes played from buttons, with blank objects and
// clips and no art. Each line of standard input holds the buttons it names for one frame, then half a
// second passes with none held, and what came of it is printed.
using System;
using UnityEngine;

static class Program {
	static int Main(string[] args) {
		Func<string> show;
		if (args.Length == 1 && args[0] == "title") {
			var light = new GameObject("light").transform;
			var title = new GameObject("title").AddComponent<TitleScript>();
			(title.light, title.select, title.change) = (light, Clip("select"), Clip("change"));
			show = () => $"light at {light.position.y:0.####}";
		} else if (args.Length == 1 && args[0] == "crawl") {
			var player = new GameObject("player");
			player.AddComponent<Camera>();
			var game = new GameObject("game").AddComponent<InGame>();
			(game.level, game.playercam, game.sfx_bed, game.sfx_monster) = (new GameObject("level"), player, Clip("bed"), Clip("monster"));
			(game.wallprefab, game.floorprefab) = (new GameObject("wall"), new GameObject("floor"));
			(game.coffinprefab, game.opencoffinprefab, game.monsterprefab) = (Billboard("coffin"), Billboard("open coffin"), Billboard("monster"));
			show = () => {
				Vector3 cell = player.transform.localPosition, ahead = player.transform.localRotation * new Vector3(0, 0, 1);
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
			Engine.Hold(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			Engine.Frame(0.02f);
			Engine.Hold();
			for (int i = 0; i < 25; i++) Engine.Frame(0.02f);
			Engine.played.ForEach(clip => Console.WriteLine("clip " + clip.name));
			Engine.played.Clear();
			if (Application.loadedLevelName != level) Console.WriteLine("level " + Application.loadedLevelName);
			Console.WriteLine(Engine.quitAsked ? "quit" : show());
		}
		return 0;
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	static GameObject Billboard(string name) {
		var prefab = new GameObject(name);
		prefab.AddComponent<global::Billboard>();
		return prefab;
	}
}
