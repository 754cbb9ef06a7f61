using System;
using System.Collections.Generic;
using UnityEngine;

// The scenes that Unity would load, composed in code: the objects and inspector fields the scripts use.
// The start program and the tests both build the game through these.
public static partial class Scenes
{
	static readonly List<GameObject> roots = new List<GameObject>();

	// Resets the engine and the outside services to a run that starts with the prefs saved in `folder`,
	// and registers every scene.
	public static void Setup(string folder)
	{
		Host.Reset(folder);
		Unibiller.Reset();
		Adunion4Unity.Reset();
		Prime31.FacebookCombo.Reset();
		Prime31.TwitterCombo.Reset();
		MIVEFEN.Notifications.Internal.DeviceNotificationService.Reset();
		Host.ClearScenes();
		Register("First", First);
		Register("Intro_level1", Intro);
		Register("Loader", LoaderScene);
		Register("Menu3.0", Menu);
		Register("LoadGame", LoadGame);
		Register("Fake", Fake);
		foreach (string level in MissionData.MissionScenes)
			Register(level, Level);
	}

	static void Register(string name, Action build)
	{
		Host.RegisterScene(name, () => { build(); Wake(); });
	}

	// Top-level objects are made inactive and woken together once their fields are set, as a loaded scene is.
	static void Wake()
	{
		foreach (GameObject go in roots)
			go.SetActive(true);
		roots.Clear();
	}

	public static GameObject Obj(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent == null)
		{
			go.SetActive(false);
			if (active)
				roots.Add(go);
		}
		else
		{
			go.transform.parent = parent;
			go.SetActive(active);
		}
		return go;
	}

	public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	// A button: a collider at `position` (world) that taps reach.
	public static T Button<T>(string name, Transform parent, Vector3 position, bool active = true) where T : Component
	{
		T button = Add<T>(name, parent, active);
		button.transform.position = position;
		BoxCollider box = button.gameObject.AddComponent<BoxCollider>();
		box.size = new Vector3(100, 60, 1);
		return button;
	}

	// A `Button`: its OnMouseUp calls `method` of `control` by name, as set in the Inspector.
	public static global::Button MethodButton(string name, Transform parent, Vector3 position, MonoBehaviour control, string method)
	{
		global::Button button = Button<global::Button>(name, parent, position);
		button.control = control;
		button.methodToCall = method;
		return button;
	}

	public static TextMesh Text(string name, Transform parent)
	{
		return Add<TextMesh>(name, parent);
	}

	// A child of a prefab, itself part of the asset.
	public static GameObject PrefabObj(string name, GameObject prefab)
	{
		GameObject part = Host.Prefab(name);
		part.transform.parent = prefab.transform;
		return part;
	}

	public static T PrefabPart<T>(string name, GameObject prefab) where T : Component
	{
		GameObject part = PrefabObj(name, prefab);
		return part.GetComponent<T>() ?? part.AddComponent<T>();
	}

	// `count` blank sprites named "<name> 1", "<name> 2", ...
	static Sprite[] Sprites(string name, int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++)
			sprites[i] = new Sprite { name = name + " " + (i + 1) };
		return sprites;
	}

	public static Camera MainCamera()
	{
		Camera camera = Add<Camera>("Main Camera");
		camera.tag = "MainCamera";
		camera.orthographic = true;
		camera.orthographicSize = 384;
		camera.transform.position = new Vector3(0, 0, -500);
		Add<Clicker>("Clicker");
		return camera;
	}
}
