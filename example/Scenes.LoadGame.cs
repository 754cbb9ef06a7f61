using UnityEngine;

// "LoadGame": the loading screen between the menu and a mission. It shows the zombie (or boss) to come,
// loads the mission scene and stays over it until tapped.
public static partial class Scenes
{
	static void LoadGame()
	{
		MainCamera();
		LoadingGame loading = Add<LoadingGame>("LoadingGame");
		Transform root = loading.transform;
		loading.Title = Text("Title", root);
		loading.Loading = Text("Loading", root);
		loading.ZombieDesc = Text("ZombieDesc", root);
		loading.ZombieDesc2 = Text("ZombieDesc2", root);
		loading.Zombies = new GameObject[9];
		loading.ZombiesRenderer = new Renderer[9];
		for (int i = 0; i < loading.Zombies.Length; i++)
		{
			loading.ZombiesRenderer[i] = Add<SpriteRenderer>("Zombie" + i, root, false);
			loading.Zombies[i] = loading.ZombiesRenderer[i].gameObject;
		}
		loading.Bosses = new[] { Obj("Boss0", root, false), Obj("Boss1", root, false) };
		loading.Button = MethodButton("Button", root, new Vector3(0, -300, -5), loading, "CloseLoader").gameObject;
	}
}
