/*
 * Builds the mission map as a root object. The controller gets the menu, the menu's mission popup
 * and one placeholder for each entry of PinPlaces. It also gets a pin prefab with four colored
 * pins that start inactive, a number label and its background, a note controller and a 100 by 60
 * collider.
 */
using UnityEngine;

// The mission map behind the menu: the MissionController, its pin places and the pin prefab.
public static partial class Scenes
{
	// Five places: the map reads a saved place 5 as "not set".
	static readonly Vector2[] PinPlaces = { new Vector2(-450, 150), new Vector2(-150, 200), new Vector2(150, 150),
		new Vector2(450, 200), new Vector2(0, -150) };

	static MissionController Map(MenuController menu)
	{
		MissionController map = Add<MissionController>("Map");
		map.menucontroller = menu;
		// Reads the popup from the menu, so menu.MissionPopup must already be set when Map runs.
		map.missionpopup = menu.MissionPopup.GetComponent<MissionPopup>();
		map.PlaceHoldersForMissions = new GameObject[PinPlaces.Length];
		for (int i = 0; i < PinPlaces.Length; i++)
		{
			map.PlaceHoldersForMissions[i] = Obj("Place" + i, map.transform);
			// The Vector2 becomes a world position with z 0.
			map.PlaceHoldersForMissions[i].transform.position = PinPlaces[i];
		}

		GameObject prefab = Host.Prefab("MissionOnMap");
		MissionOnMapv2 pin = prefab.AddComponent<MissionOnMapv2>();
		// The prefab's default game mode is Random.
		pin.GameMode = GameModeEnum.Random;
		pin.PinYellow = Pin("PinYellow", prefab);
		pin.PinOrange = Pin("PinOrange", prefab);
		pin.PinDarkOrange = Pin("PinDarkOrange", prefab);
		pin.PinRed = Pin("PinRed", prefab);
		pin.MissionNo = PrefabPart<TextMesh>("MissionNo", prefab);
		pin.MissionNoBg = PrefabPart<SpriteRenderer>("MissionNoBg", prefab);
		prefab.AddComponent<NoteController>();
		prefab.AddComponent<BoxCollider>().size = new Vector3(100, 60, 1);
		map.MissionOnMapv2Prefab = prefab;
		return map;
	}

	static GameObject Pin(string name, GameObject prefab)
	{
		GameObject part = PrefabObj(name, prefab);
		part.SetActive(false);
		return part;
	}
}
