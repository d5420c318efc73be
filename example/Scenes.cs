// The host's part: builds, for each scene that LoadLevel names, the objects that its scripts find by
// name or tag and the inspector fields that they read, as the scene file would. Art is a blank
// placeholder: a sprite or texture that has only a name and a size.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Build(string scene)
	{
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0f, 0f, -10f);
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>().Play();
		// A menu scene is named after its script; the others are levels.
		Type script = typeof(Startup).Assembly.GetType(scene);
		if (script == null)
		{
			Level(scene, camera);
			return;
		}
		Menu(script);
		if (script == typeof(Startup))
		{
			new GameObject("AdsManager") { tag = "AdsManager" }.AddComponent<AdsManager>();
			new GameObject("TakeScreenShot").AddComponent<TakeScreenShot>();
			var env = new GameObject("Env").AddComponent<EnvironmentScript>();
			env.clouds = Enumerable.Range(0, 6).Select(i => Prefab("Cloud" + i, typeof(CloudScript), typeof(Rigidbody2D))).ToArray();
			foreach (var resizer in new[] { typeof(FitSpriteToScreen), typeof(SpriteResizer), typeof(WidthResize), typeof(HeightResize) })
			{
				var sprite = new GameObject(resizer.Name);
				sprite.AddComponent<SpriteRenderer>().sprite = Sprite(resizer.Name, 4f, 3f);
				sprite.AddComponent(resizer);
			}
		}
	}

	static void Menu(Type script)
	{
		var dialogs = new GameObject("DialogSystem").AddComponent<DialogSystem>();
		dialogs.dialog = Engine.Prefab("Dialog");
		dialogs.dialog.tag = "Dialog";
		dialogs.dialog.AddComponent<Image>();
		Child(dialogs.dialog, "Panel");
		Child(dialogs.dialog, "Title").AddComponent<Text>();
		Child(dialogs.dialog, "Message").AddComponent<Text>();
		foreach (var side in new[] { "Right", "Left" })
		{
			var button = Child(dialogs.dialog, side + "Button");
			button.AddComponent<Button>();
			Child(button, side + "Label").AddComponent<Text>();
		}
		dialogs.toast = Engine.Prefab("Toast");
		dialogs.toast.AddComponent<Image>();
		Child(dialogs.toast, "ToastText").AddComponent<Text>();
		dialogs.toast.AddComponent<ToastScript>();

		// The store and the shops reach their panels by number: Canvas/3/3 is a buy button, Canvas/4/4/0 a label.
		var canvas = new GameObject("Canvas");
		for (int i = 0; i < 9; i++)
		{
			var panel = Child(canvas, "Canvas/" + i);
			for (int j = 0; j < 5; j++)
			{
				var part = Child(panel, panel.name + "/" + j);
				Child(part, part.name + "/0").AddComponent<Text>();
			}
		}

		var scene = new GameObject(script.Name);
		scene.AddComponent<AudioSource>();
		var component = scene.AddComponent(script);
		if (component is Upgrades upgrades)
		{
			upgrades.infoBox = new GameObject("InfoBox");
			upgrades.infoBox.AddComponent<InfoBoxInUpgrades>();
			upgrades.infoBox.transform.localScale = new Vector3(0f, 0f, 0f);
			Child(upgrades.infoBox, "InfoPanel");
			Child(upgrades.infoBox, "InfoTitle").AddComponent<Text>();
			Child(upgrades.infoBox, "InfoText").AddComponent<Text>();
		}
		Fill(component, false);
	}

	// The main camera holds the game, GameController. The stone waits at the spawn point, facing the
	// camera, 4.5 in front of the bottles: a straight swipe meets the middle one, one of about 94 pixels
	// a side one.
	static void Level(string scene, GameObject camera)
	{
		const float middle = 5.644f;
		camera.transform.position = new Vector3(middle, 0f, -10f);
		camera.GetComponent<Camera>().orthographicSize = 1f;
		var game = camera.AddComponent<GameController>();
		float[] places = scene.EndsWith("Hard") ? new[] { 4.1749f, 7.113f } : new[] { 2.7058f, middle, 8.5821f };
		game.maxBottle = places.Length;
		game.BottlePlane = places.Select(Bottle).ToArray();
		game.Bottels = Enumerable.Range(0, 3).Select(i => new Texture2D { name = "Bottle" + i }).ToArray();
		game.BrokenBottels = Enumerable.Range(0, 3).Select(i => new Texture2D { name = "BrokenBottle" + i }).ToArray();
		game.BrokenBottelsAnimation = Enumerable.Range(0, 3).Select(i => new Material { name = "BrokenBottleAnimation" + i }).ToArray();
		game.Player = Prefab("Player", typeof(Player), typeof(Rigidbody), typeof(ApplyWind));
		Box(game.Player, false, new Vector3(0.5f, 0.5f, 0.5f));
		game.SpwanPoint = new GameObject("SpwanPoint").transform;
		game.SpwanPoint.position = new Vector3(middle, 0f, -4.5f);
		game.shield = Prefab("Shield");
		game.bombObj = Pickup("Bomb", typeof(Bomb));
		game.fiftyCoins = Pickup("FiftyCoins", typeof(FiftyCoins));
		game.twoHundredCoins = Pickup("TwoHundredCoins", typeof(TwoHundredCoins));
		game.fiveHundredCoins = Pickup("FiveHundredCoins", typeof(FiveHundredCoins));
		game.scoreBooster = Pickup("ScoreBooster", typeof(ScoreBooster));
		Fill(game, true);
		foreach (var wind in new[] { "WindFromLeft", "WindFromRight" })
		{
			new GameObject(wind) { tag = wind }.AddComponent<SpriteRenderer>().sprite = Sprite(wind, 1f, 1f);
		}
		new GameObject("WindValueText") { tag = "WindValueText" }.AddComponent<GUIText>();
	}

	static GameObject Bottle(float x, int position)
	{
		var bottle = new GameObject("BottlePlane" + position);
		bottle.transform.position = new Vector3(x, 0f, 0f);
		bottle.AddComponent<Renderer>();
		bottle.AddComponent<AudioSource>();
		bottle.AddComponent<Animation>();
		Box(bottle, true, new Vector3(1.5f, 2f, 0.5f));
		var bottleColider = bottle.AddComponent<BottleColider>();
		bottleColider.myPosition = position;
		Fill(bottleColider, true);
		return bottle;
	}

	// A bomb or pickup: GameController puts it 1 below and 0.5 in front of a bottle, tall enough to meet
	// the stone.
	static GameObject Pickup(string name, Type script)
	{
		var pickup = Prefab(name, script, typeof(AudioSource));
		Box(pickup, true, new Vector3(1f, 2.5f, 0.5f));
		return pickup;
	}

	static void Box(GameObject o, bool trigger, Vector3 size)
	{
		var collider = o.AddComponent<Collider>();
		collider.isTrigger = trigger;
		collider.size = size;
	}

	// Gives each empty public field a fresh object of its type, named after the field.
	static void Fill(Component script, bool prefabs)
	{
		foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.GetValue(script) == null)
			{
				field.SetValue(script, Make(field.FieldType, field.Name, prefabs));
			}
		}
	}

	static object Make(Type type, string name, bool prefabs)
	{
		if (type == typeof(GameObject))
		{
			return prefabs ? Prefab(name) : Button(name);
		}
		if (type == typeof(TextMesh) && prefabs)
		{
			var pop = Engine.Prefab(name).AddComponent<TextMesh>();
			pop.text = name;
			return pop;
		}
		if (type == typeof(Transform))
		{
			return new GameObject(name).transform;
		}
		if (typeof(Component).IsAssignableFrom(type))
		{
			return new GameObject(name).AddComponent(type);
		}
		if (type == typeof(Sprite))
		{
			return Sprite(name, 2f, 1f);
		}
		if (type == typeof(GUIStyle))
		{
			return new GUIStyle { name = name };
		}
		if (typeof(UnityEngine.Object).IsAssignableFrom(type))
		{
			var asset = (UnityEngine.Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		return null;
	}

	static GameObject Button(string name)
	{
		var button = new GameObject(name);
		button.AddComponent<Image>().sprite = Sprite(name, 2f, 1f);
		return button;
	}

	// An asset object, seen by its sprite, with the given components, whose own fields are filled.
	static GameObject Prefab(string name, params Type[] components)
	{
		var prefab = Engine.Prefab(name);
		prefab.AddComponent<SpriteRenderer>().sprite = Sprite(name, 1f, 1f);
		foreach (var type in components)
		{
			Fill(prefab.AddComponent(type), true);
		}
		return prefab;
	}

	static GameObject Child(GameObject parent, string name)
	{
		var child = new GameObject(name);
		child.transform.SetParent(parent.transform);
		return child;
	}

	static Sprite Sprite(string name, float width, float height) =>
		new Sprite { name = name, bounds = new Bounds(new Vector3(0f, 0f, 0f), new Vector3(width, height, 0f)) };
}
