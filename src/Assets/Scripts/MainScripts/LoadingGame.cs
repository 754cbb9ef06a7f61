/*
 * Shows a loading card before a mission. The card introduces the mission's new zombie, as a tinted
 * model plus a description, or else a boss; it pauses the game and loads the mission scene in the
 * background. When loading ends, the animated "Loading..." text gives way to a button, and the
 * back key or CloseLoader then unpauses the game and destroys the card.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadingGame : MonoBehaviour
{
	public int Mission;
	
	public int EnemyID;

	public TextMesh Loading;
	
	public GameObject Button;
	
	public TextMesh ZombieDesc;
	
	public TextMesh ZombieDesc2;
	
	public GameObject[] Zombies;
	
	public GameObject[] Bosses;
	
	public Renderer[] ZombiesRenderer;
	
	public TextMesh Title;

    /// <summary>
    /// Holds 45 descriptions indexed by EnemyID - 1. The markers every five entries line up with
    /// the model blocks used in Start, where (EnemyID - 1) / 5 picks the model.
    /// </summary>
    string[] zombiedesc = new string[] {"They didn't know what kind of soldiers they would\nbecome in that top secret camp.",
									   "They had probably eaten some stale human flesh\nand started to rot. Now they are weaker but faster.",
									   "People already sick and turned into a zombie become\na real abomination. Now they are slower but stronger.",
									   "People who became zombies as prisoners react more\nagressively each time they are hit.",
									   "The great appetite for flesh greatly enhances\ntheir combat skills. Now they are ferocious.",
									   //5
									   "The most popular zombie unit in New Era of Great\nEmpire. Their intellect is similar to human.",
									   "Zombies treated with Sacred Water decompose faster.\nThey become faster but weaker.",
									   "Zombies became stronger but slower when they have\neaten an already sick human's flesh.",
									   "Some Zombies are very brutal. They hit harder each\ntime they are struck.",
									   "When a Zombie drinks a lot of human blood they get\ninto frenzy and become ferocious.",
									   //10
									   "They were in charge of military operations before, but\nit doesn't matter now since they are already dead.",
									   "The bubonic plague combined with zombie virus sounds\nlike real fun. They are faster but weaker.",
									   "As humans they had a lot of ambition. Zombie virus\nslowed them down but also gave them inhuman\nstrength.",
									   "War is full of sociopaths and as zombies they aren't\nany better. They get stronger with each time they are\nwounded. ",
									   "They crave for blood so much that even death can't\nstop them. They have inhuman power.",
									   //15
									   "Zombie Bats have a misterious influential power which\nincreases suicide ratings among scientists.",
									   "Bats without guts are naturally quicker but easier to\nkill.",
									   "Slower but stronger and it flies!\nThere is no real apocalypse without them!",
									   "Very brutal when they get hit. They were common\nbrutes in the past, now they are completely enraged.",
									   "Female bats turned into Zombies are as usual full\nof anger and whims.",
									   //20
									   "Zombies are like mad dogs, doesn't matter how\nspecialized they are.",
									   "Some zombies lose their guts to be quicker killers\nbut they are weaker than the others.",
									   "Zombies are able to absorb human diseases to be\nstronger, but they also slow them down.",
									   "Insanity gives them more power each time\nthey are struck.",
									   "Dining on brains regularly gave those zombies\nincredible power instead of intelligence.",
									   //25
									   "Veterans who became zombies can't show off anymore,\nbut they are still 'glamourous snobs'.",
									   "Veterans who were vain in their lives start to rot\nintensively after turned into Zombies.\nThey are quicker but easier to kill.",
									   "Zombie veterans who have a taste for their sick\ncomrades are mutating. They are stronger but slower.",
									   "Insane veterans have a chance to become famous also\namong their own kin.",
									   "Zombie veterans who kill a lot of people at once get\ninto frenzy state and get empowered.",
									   //30
									   "Zombie hunters during WWII had a special task to\ncapture zombies and use them as great undead\nweapons.",
									   "Suiciders without guts are quicker, but easier to kill.",
									   "Mutating Suiciders are more powerful and deadly.\nThey can help you understand what Hell is like...",
									   "Insane and ready to show you the other world.\nThey will strike you before you even get close.",
									   "This bloody zombie hopes he will grasp Heaven thanks\nto you.",
									   //35
									   "Last remains of consciousness make them ready to\ndefend their soulless corpse.",
									   "They are faster, but weaker than a common zombie\ndue to faster decomposition.",
									   "They were probably the best bodyguards. Steroids\nfrom the virus gave them ultimate endurance.",
									   "Some Zombies are undoubtedly crazed. They start to\nrun at you as soon as they hear you.",
									   "After turning into zombies they ate those who they\nprotected. Now they are very powerful monsters.",
									   //40
									   "Zombie heroes are different from others.\nThey can think, but can't control their hunger for flesh.",
									   "Rotting zombie heroes are quicker, but weaker and\naware of their disease.",
									   "Excessive consumption of human corpses caused their\nmutation to grow uncontrollably. They are extremely\npowerful now.",
									   "The virus spoiled their bodies, but left awareness\nintact. They react very aggressively when attacked.",
									   "Excessive consumption of human blood caused their\nhunger to be insatiable. They are extremely powerful\nnow."};
	
	// Use this for initialization
	void Awake()
	{
		// The card is kept alive across the scene it loads so that its button and back action
		// still work in the mission scene.
		DontDestroyOnLoad(gameObject);
		StartCoroutine("TextLoading");
	}
	
	void Start()
	{
		Mission = MissionData.MissionToRun;
		
		// EnemyID is 1-based; a value of 0 shows no zombie and sets no description.
		EnemyID = MissionData.GetZombieIDinLoader(Mission);
		
		if(MissionData.GameModeToRun != GameModeEnum.KillBoss)
		{
			Title.text = "NEW ZOMBIE";
		}else{
			Title.text = "BOSS FIGHT";
		}

		// (EnemyID - 1) / 5 picks the model and (EnemyID - 1) % 5 picks its tint: variant 0 keeps
		// the material color, 1 is green, 2 yellow, 3 magenta and 4 red. For example, EnemyID 13
		// gives 12 / 5 = 2 and 12 % 5 = 2, so model 2 turns yellow. For EnemyID 0, C# gives -1 % 5
		// = -1, which matches no case.
		switch((EnemyID-1)%5)
		{
		case 1:
			ZombiesRenderer[(EnemyID-1)/5].material.color = new Color(0.15f, 1f, 0f);
			break;
		case 2:
			ZombiesRenderer[(EnemyID-1)/5].material.color = new Color(1f, 1f, 0f);
			break;
		case 3:
			ZombiesRenderer[(EnemyID-1)/5].material.color = new Color(1f, 0f, 1f);
			break;
		case 4:
			ZombiesRenderer[(EnemyID-1)/5].material.color = new Color(1f, 0f, 0f);
			break;
		}

		if(MissionData.GameModeToRun != GameModeEnum.KillBoss)
		{
			if(EnemyID != 0)Zombies[(EnemyID -1)/5].SetActive(true);
			// For IDs outside 1 to 45, the bounds check leaves the description text unchanged.
			if(EnemyID > 0 && EnemyID <= zombiedesc.Length) ZombieDesc.text = zombiedesc[EnemyID -1];
		}else{
			// Even missions activate boss 0 and odd missions activate boss 1.
			Bosses[MissionData.MissionToRun%2].SetActive(true);
			ZombieDesc2.text = "BOSS IS VULNERABLE WHEN IT TURNS RED";
		}
		
		// The game stays paused until the card is dismissed through the back action or
		// CloseLoader.
		GameController.isPause = true;
		
		Button.SetActive(false);
		Loading.gameObject.SetActive(true);
		// Make the Loading process asynchronous
		Application.backgroundLoadingPriority = ThreadPriority.Low;
		StartCoroutine("Load");
	}
	
	IEnumerator Load()
	{
		// Load level with our async operator
		AsyncOperation asyncOp;
		// Tutorial runs load a fixed tunnel scene; all other runs ask MissionData for the scene.
		if(MenuController.IsTutorial)
		{
			asyncOp = Application.LoadLevelAsync("Level_01_Tunnel_bis");
		}else{
		asyncOp = Application.LoadLevelAsync(MissionData.GetMissionScene());
		}
		while(!asyncOp.isDone)
		yield return null;
		yield return new WaitForSeconds(2); //Delay for prevent lags
		Loading.gameObject.SetActive(false);
		Button.SetActive(true);
		
		// The back action clears itself first so that it runs only once, then unpauses the game
		// and destroys the card.
		Global.BackAction = () =>
		{
			Global.BackAction = null;

			GameController.isPause = false;
			if(gameObject != null)
			{
				Destroy(gameObject);
			}
		};	
	}
	
	IEnumerator TextLoading(){
		Loading.text = "Loading";
		yield return new WaitForSeconds(0.5f);
		Loading.text = Loading.text + ".";
		yield return new WaitForSeconds(0.5f);
		Loading.text = Loading.text + ".";
		yield return new WaitForSeconds(0.5f);
		Loading.text = Loading.text + ".";
		yield return new WaitForSeconds(0.5f);
		// The coroutine restarts itself by name, cycling the dots every 2 seconds for as long as
		// the card exists.
		StartCoroutine("TextLoading");
	}
	
	/// <summary>
	/// Clears the back action in every case, but unpauses and destroys the card only once the
	/// button is showing, that is after the scene has loaded. An earlier call leaves the game
	/// paused, and Load sets the back action again when it finishes.
	/// </summary>
	public void CloseLoader(){
		Global.BackAction = null;
		
		if(Button.activeSelf)
		{
			GameController.isPause = false;
			Destroy(gameObject);
		}
		
	}
}
