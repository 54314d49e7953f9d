// The scenes before a level and the resources they load, as the host lays them out (blank art, inspector values).
using UnityEngine;

public partial class Host
{
	/// <summary>
	/// The logo's frame count and the number of Logo/beat pictures both come from this value, so
	/// they stay in step.
	/// </summary>
	public const int LogoFrames = 4;
	/// <summary>
	/// Each entry gets a picture resource named enciclopedia/&lt;entry&gt;Desc.
	/// </summary>
	static readonly string[] Entries = { "arbalet", "hammer", "thunder", "catapult", "magic", "monster1", "monster2", "monster3", "monster4",
		"monster5", "monster6", "monster7", "soul", "holes", "haunt", "magicCar" };

	void AddMenus()
	{
		Engine.AddScene("Logo", () =>
		{
			// Cell 44 is row 4, column 4, centred at (0.45, 0.55), next to the screen's centre.
			slot = 44;
			LogoAnim logo = Script<LogoAnim>("Logo", Vector3.zero);
			logo.frames = LogoFrames;
			logo.speed = 0.25f;
			Cover(logo.gameObject);
		});
		for (int i = 1; i <= LogoFrames; i++) Picture("Logo/beat" + i);

		Engine.AddScene("Menu", () =>
		{
			slot = 44;
			Script<MainMenu>("MainMenu", Vector3.zero);
		});
		Engine.AddResource("Credits", () => Popup<credits>(55).gameObject);
		Engine.AddResource("SelectClick", () => new AudioClip("SelectClick", 0.2f));

		Engine.AddScene("Levels", () =>
		{
			slot = 0;
			// Deactivating archiv and sarchiv hides them, since only active objects are shown or
			// clickable.
			at levels = Script<at>("Levels", Vector3.zero);
			levels.extraGold.transform.position = new Vector3(0.5f, 0.1f, 0);
			levels.archiv.gameObject.active = false;
			levels.sarchiv.gameObject.active = false;
		});
		Engine.AddResource("help", () =>
		{
			// The skipped fields are not filled with blank textures named after them; named
			// pictures are set below instead.
			LevelHelp help = Popup<LevelHelp>(52, "desc1", "desc2", "desc3");
			help.desc1 = new Texture2D("classicDesc");
			help.desc2 = new Texture2D("timedDesc");
			help.desc3 = new Texture2D("mode3Desc");
			help.desc.texture = help.desc1;
			Carousel(help, "mode", true);
			Carousel(help, "difficulty", false);
			return help.gameObject;
		});
		Engine.AddResource("enciclopedia", () => Popup<Enciclopedia>(32).gameObject);
		foreach (string entry in Entries) Picture("enciclopedia/" + entry + "Desc");
		Engine.AddResource("Rateit", () => Popup<Rateit>(55).gameObject);
		// The same popup, with rate skipped so that field stays null.
		Engine.AddResource("Congrat", () => Popup<Rateit>(55, "rate").gameObject);
		for (int i = 1; i <= 3; i++)
		{
			int stars = i;
			Engine.AddResource("Victory" + i, () => Mark("Victory" + stars, 40, 16));
		}

		Engine.AddScene("Loading", () =>
		{
			slot = 44;
			Loading loading = Script<Loading>("Loading", Vector3.zero, "tips");
			loading.tips = new Texture[] { new Texture2D("tip1"), new Texture2D("tip2"), new Texture2D("tip3"), new Texture2D("tip4") };
		});
	}

	static void Picture(string path) { Engine.AddResource(path, () => new Texture2D(path)); }

	/// <summary>A GUITexture covering the whole screen, as a splash.</summary>
	static void Cover(GameObject g)
	{
		GUITexture t = g.AddComponent<GUITexture>();
		// Spans 800 by 480, the same screen size the grid cells are measured against.
		t.pixelInset = new Rect(0, 0, 800, 480);
	}

	/// <summary>A picture on a GUITexture about its position, placed by the script that makes it.</summary>
	static GameObject Mark(string name, float width, float height)
	{
		GUITexture t = new GameObject(name).AddComponent<GUITexture>();
		t.texture = new Texture2D(name);
		t.pixelInset = new Rect(-width / 2, -height / 2, width, height);
		return t.gameObject;
	}

	/// <summary>A GameMode carousel as a child of the popup, with its three choices.</summary>
	void Carousel(LevelHelp help, string kind, bool modeType)
	{
		GameMode carousel = Make(kind, help.transform, help.transform.position).AddComponent<GameMode>();
		carousel.modeType = modeType;
		carousel.mode1 = new Texture2D(kind + 1);
		carousel.mode2 = new Texture2D(kind + 2);
		carousel.mode3 = new Texture2D(kind + 3);
		// Cells 62 and 65 place the mode and difficulty carousels side by side in row 6.
		slot = modeType ? 62 : 65;
		Vector3 rest = help.transform.position;
		// Fill runs with the popup back at its resting centre, as Popup does for its own buttons,
		// so the carousel's buttons match; the position is restored afterwards.
		help.transform.position = new Vector3(0.5f, 0.5f, 0);
		Fill(carousel, kind);
		help.transform.position = rest;
		carousel.mode.texture = modeType ? carousel.mode1 : carousel.mode2;
		// Fill named these textures with the prefix, for example modeAnext.
		carousel.next.texture = carousel.anext;
		carousel.previos.texture = carousel.aprevios;
	}
}
