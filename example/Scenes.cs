// The engine's part of the example: the three scenes and the Resources that the scripts load, built
// in code as the engine would load them. The assets are blank placeholders with names.
using UnityEngine;
using Vuforia;

public static class Scenes
{
	/// <summary>
	/// Entry i names the animal in the prefab for the letter 'A' + i, so RegisterResources needs
	/// all 26 in alphabetical order; a shorter array throws IndexOutOfRangeException there.
	/// </summary>
	static readonly string[] Animals = { "Ant", "Bear", "Cat", "Dog", "Elephant", "Fox", "Goat", "Horse", "Iguana", "Jaguar", "Koala", "Lion", "Monkey", "Newt", "Owl", "Pig", "Quail", "Rabbit", "Snake", "Tiger", "Urchin", "Vulture", "Whale", "Xerus", "Yak", "Zebra" };

	/// <summary>
	/// Registration order fixes each scene's index: Dataset is 0, the one Example.Start loads,
	/// Loading is 1 and MainScene 2. A build lambda runs only when Player.Load picks its scene,
	/// right after Drop has cleared Objects, and then each root left active is woken.
	/// </summary>
	public static void Register(bool googlePlay)
	{
		// Resources come first and outside any scene: Player.Resource marks each GameObject tree
		// as a prefab and takes it out of Objects, so only clones made with Instantiate ever wake.
		RegisterResources();
		Player.Scene("Dataset", () => Make("Dataset", null).AddComponent<ObbExtractor>().IsGooglePlay = googlePlay);
		Player.Scene("Loading", () => Make("Loading", null).AddComponent<FirstScene>().bar = Make("Bar", null).AddComponent<tk2dUIProgressBar>());
		Player.Scene("MainScene", MainScene);
	}

	/// <summary>
	/// Positions are local, so a child's x, y and z are offsets from its parent; a new object is
	/// active and joins Player.Objects through the GameObject constructor.
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		var o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// An object that a tap reaches: it has a collider, a little nearer the camera than its parent.
	/// </summary>
	static GameObject Tappable(string name, GameObject parent, float x, float y)
	{
		GameObject o = Make(name, parent, x, y, -1);
		o.AddComponent<Collider>();
		return o;
	}

	static GameObject Button(string name, GameObject parent, float x, float y, GameObject target, string method)
	{
		GameObject o = Tappable(name, parent, x, y);
		var item = o.AddComponent<tk2dUIItem>();
		item.Target = target;
		item.MethodName = method;
		return o;
	}

	static GameObject Page(string name, GameObject parent, string sprite)
	{
		GameObject o = Make(name, parent);
		// The renderer starts with no sprite, so look prints "sprite none" for a page until a
		// script assigns one.
		o.AddComponent<SpriteRenderer>();
		o.AddComponent<SpriteSetter>().SpriteName = sprite;
		return o;
	}

	static AudioClip Clip(string name, float length) { return new AudioClip { name = name, length = length }; }

	static Texture2D Texture(string name) { return new Texture2D { name = name }; }

	static void RegisterResources()
	{
		foreach (string sprite in new[] { "LandscapeMain", "PortraitMain", "LandscapeAboutUs", "PortraitAboutUs" })
			Player.Resource("Sprites/" + sprite, new Sprite { name = sprite });
		Player.Resource("Textures/Eye", Texture("Eye"));

		GameObject audio = Make("AudioManager", null);
		var sounds = audio.AddComponent<AudioManager>();
		sounds.audiosrc1 = audio.AddComponent<AudioSource>();
		sounds.audiosrc2 = audio.AddComponent<AudioSource>();
		// One pass fills the three clip arrays at the same index, so the AudioManager's arrays
		// must already hold at least 26 entries; i = 2 gives "C video" of 6 seconds, "C target" of
		// 2 and "C alphabet" of 1.
		for (int i = 0; i < 26; i++)
		{
			char letter = (char)('A' + i);
			sounds.AudioClips[i] = Clip(letter + " video", 6);
			sounds.AudioClipsTargets[i] = Clip(letter + " target", 2);
			sounds.AudioClipsAlphabets[i] = Clip(letter + " alphabet", 1);
		}
		Player.Resource("AudioManager", audio);

		GameObject light = Make("Light", null);
		light.AddComponent<lightmamager>().SingleLight = light.AddComponent<Light>();
		Make("Directional1", light).AddComponent<Light>();
		Make("Directional2", light).AddComponent<Light>();
		Player.Resource("Light", light);

		GameObject noo = Make("NOO", null);
		noo.AddComponent<NOO>();
		noo.AddComponent<AudioSource>().clip = Clip("NOO", 3);
		Player.Resource("NOO", noo);
		// Deactivating after registration only clears activeSelf, since a prefab is never in the
		// active hierarchy: clones copy that flag, so a NOO instance starts inactive and
		// Instantiate does not wake it.
		noo.SetActive(false);

		for (int i = 0; i < 26; i++)
		{
			string letter = ((char)('A' + i)).ToString();
			Player.Resource("Textures/" + letter, Texture(letter + " skin"));
			GameObject root = Make(letter, null);
			GameObject animal = Tappable(Animals[i], root, 0, 0);
			animal.tag = "Animal";
			animal.AddComponent<Rotate_Animal>().rot = 90;
			animal.AddComponent<TrackableChild>();
			GameObject body = Make("Body", animal);
			body.tag = "Texture";
			body.AddComponent<Renderer>();
			LetterParts(letter, root, animal);
			// Registered last, so that Prefab walks a tree that already holds Body and the parts
			// LetterParts adds, and marks them all.
			Player.Resource(letter, root);
		}
	}

	/// <summary>
	/// The scripts that belong to one letter's prefab.
	/// </summary>
	static void LetterParts(string letter, GameObject root, GameObject animal)
	{
		switch (letter)
		{
			case "B":
				GameObject characters = Make("Characters", root);
				GameObject big = Character("Ch_B", characters, -2);
				var roll = big.AddComponent<B_Roll>();
				// Roll points into the prefab's own tree, so Instantiate repoints the clone's
				// field at the cloned character rather than the prefab one; the same holds for the
				// other self references below and for the Probe's temp.
				roll.Roll = big;
				roll.str = "Ch_B";
				GameObject small = Character("Ch_b", characters, 2);
				small.AddComponent<Small_b_Roll>().Roll = small;
				break;
			case "C":
				GameObject c = Character("Ch_C", Make("Characters", root), -2);
				var jump = c.AddComponent<c_jump>();
				jump.Jump = c;
				jump.str = "Ch_C";
				break;
			case "D":
				// This reuses the local declared in case B; switch sections share one scope, so
				// the assignment here is needed and that declaration must stay.
				characters = Make("Characters", root);
				GameObject d = Character("Ch_D", characters, -2);
				d.AddComponent<D_Jump>().jump = d;
				GameObject smallD = Character("Ch_d", characters, 2);
				smallD.AddComponent<Small_d>().jump1 = smallD;
				Tappable("Deer", root, 2, 2).AddComponent<Deer_Rotate>().rot = 45;
				break;
			case "E":
				GameObject eye = Make("Eye", root, 0, 1);
				eye.AddComponent<Renderer>();
				eye.AddComponent<EyeLoader>().EyeType = "Textures/Eye";
				break;
			case "M":
				// Slides out of the trigger box that stands beside the M card.
				Tappable("Bar", root, 2.5f, 0).AddComponent<MovingBar>();
				break;
			case "Q":
				Tappable("Queen", root, 2, 2).AddComponent<Q_Rot>().rot = 45;
				break;
			case "T":
				Make("Spinner", root).AddComponent<TestRotation>();
				GameObject fader = Make("Fader", root);
				fader.AddComponent<Renderer>();
				// The fade textures are not part of the prefab tree, so every clone shares these
				// four instances.
				fader.AddComponent<TestShader>().t1 = new[] { Texture("Fade0"), Texture("Fade1"), Texture("Fade2"), Texture("Fade3") };
				GameObject swapper = Make("Swapper", root);
				swapper.AddComponent<Renderer>();
				var swap = swapper.AddComponent<TempScript>();
				swap.t = Texture("Swapped");
				swap.t1 = Texture("Unswapped");
				Tappable("Probe", root, -2, 2).AddComponent<TestMeshCollider>().temp = animal;
				break;
		}
	}

	static GameObject Character(string name, GameObject parent, float x)
	{
		GameObject o = Tappable(name, parent, x, -2);
		o.AddComponent<Animator>();
		return o;
	}

	static void MainScene()
	{
		var game = Make("GameManager", null).AddComponent<GameManager>();
		game.IsUIOn = true;
		game.LandscapeMain = "Sprites/LandscapeMain";
		game.PortraitMain = "Sprites/PortraitMain";
		game.LandscapeAboutUs = "Sprites/LandscapeAboutUs";
		game.PortraitAboutUs = "Sprites/PortraitAboutUs";

		game.UICamera = Make("UICamera", null, 0, 0, -10);
		game.UICamera.tag = "UI_Camera";
		var uiCamera = game.UICamera.AddComponent<Camera>();
		uiCamera.orthographic = true;
		// Half the view is 4.5 units over 360 pixels in landscape, 80 pixels a unit: CameraButton
		// at (5, -2, -1) maps to screen (1040, 200), 9 units in front of the camera.
		uiCamera.orthographicSize = 4.5f;
		// Load does not wake inactive roots, so this camera, the UI, the AR camera and the letters
		// wait until a script activates them.
		game.UICamera.SetActive(false);

		GameObject ui = game.UI = Make("UI", null);
		var manager = ui.AddComponent<UImanager>();
		ui.AddComponent<ButtonManager>();
		ui.AddComponent<Resolutions>();
		manager.BackGround = Make("BackGround", ui, 0, 0, 1);
		manager.StartScene = Page("StartScene", ui, "LandscapeMain");
		Tappable("CameraButton", manager.StartScene, 5, -2).AddComponent<Button_Tap>();
		Button("Parents", manager.StartScene, -5, -2, ui, "ParentBtn");
		Button("Info", manager.StartScene, -5, 2, ui, "ShowInfoScreen");
		manager.PortScreen = Page("PortScreen", ui, "PortraitMain");
		Button("P_CameraButton", manager.PortScreen, 0, -4, ui, "MainScreenBtn");
		Button("P_Parents", manager.PortScreen, 0, -6, ui, "ParentBtn");
		manager.L_ArBtn = Make("L_ArBtn", ui);
		Tappable("Back", manager.L_ArBtn, -7, 3.5f).AddComponent<BackButton>();
		Tappable("i", manager.L_ArBtn, 7, 3.5f).AddComponent<BackButton>();
		manager.P_ArBtn = Make("P_ArBtn", ui);
		Button("P_Back", manager.P_ArBtn, -3.5f, 7, ui, "BackBtn");
		manager.L_InfoScreen = Page("L_InfoScreen", ui, "LandscapeAboutUs");
		Button("L_InfoBack", manager.L_InfoScreen, -7, 3.5f, ui, "Back_InfoBtn");
		manager.P_InfoScreen = Page("P_InfoScreen", ui, "PortraitAboutUs");
		Button("P_InfoBack", manager.P_InfoScreen, -3.5f, 7, ui, "Back_InfoBtn");
		manager.MainInfoScreenLandscape = Make("MainInfoScreenLandscape", ui);
		Button("Close", manager.MainInfoScreenLandscape, 7, -3.5f, ui, "HideInfoScreen");
		manager.MainInfoScreenPortrait = Make("MainInfoScreenPortrait", ui);
		Button("P_Close", manager.MainInfoScreenPortrait, 3.5f, -7, ui, "HideInfoScreen");
		// Hidden before anything has woken, so these calls send no OnDisable; StartScene,
		// BackGround and Layout stay the visible children.
		foreach (GameObject hidden in new[] { manager.PortScreen, manager.L_ArBtn, manager.P_ArBtn, manager.L_InfoScreen, manager.P_InfoScreen, manager.MainInfoScreenLandscape, manager.MainInfoScreenPortrait })
			hidden.SetActive(false);
		GameObject layout = Make("Layout", ui);
		layout.AddComponent<tk2dUILayout>();
		layout.AddComponent<ResizeLayout>();
		ui.SetActive(false);

		var wall = Make("WallManager", null).AddComponent<WallManager>();
		wall.Wall = Make("Wall", wall.gameObject, 0, 0, -2);
		wall.WallText = wall.Wall.AddComponent<TextMesh>();
		wall.Portrait = Make("Portrait", wall.Wall);
		wall.Landscape = Make("Landscape", wall.Wall);

		Make("TextureManager", null).AddComponent<TextureManager>();
		Make("NOOmanager", null).AddComponent<NOOmanager>();
		var analytics = Make("GoogleAnalytics", null).AddComponent<GoogleAnalytics>();
		analytics.appName = "Example";
		analytics.bundleID = "com.example.alphabet";
		analytics.appVersion = "1.0";

		// The AR content stands apart from the UI, so each camera sees only its own.
		game.ARCamera = Make("ARCamera", null, 100, 0, -10);
		game.ARCamera.tag = "ARCamera";
		GameObject arCamera = Make("Camera", game.ARCamera);
		arCamera.tag = "MainCamera";
		arCamera.AddComponent<Camera>();
		game.ARCamera.SetActive(false);

		game.Letters = Make("Letters", null);
		for (int i = 0; i < 26; i++)
		{
			string letter = ((char)('A' + i)).ToString();
			// Each target stands 10 units in front of the AR camera, where its perspective view is
			// about 11.5 units high; Example's show and lose find targets with activeOnly off, so
			// they reach them while Letters is still inactive.
			GameObject target = Make(letter + "_Target", game.Letters, 100, 0, 0);
			target.AddComponent<TrackableBehaviour>();
			target.AddComponent<DefaultTrackableEventHandler>().TextureName = "Textures/" + letter;
			if (letter == "M")
			{
				// The trigger's box sits at the same local offset as the M prefab's Bar;
				// TriggerExits reports only a pair that overlapped in one frame and stops
				// overlapping in a later one.
				GameObject trigger = Make("Trigger", target, 2.5f, 0, -1);
				trigger.AddComponent<Collider>().isTrigger = true;
				trigger.AddComponent<OnTrigger>().I_M = target;
			}
		}
		game.Letters.SetActive(false);

		Make("Shown", null).AddComponent<SetActive>().Active = true;
		Make("Hidden", null).AddComponent<SetActive>();
	}
}
