using UnityEngine;

// A mission scene's tutorial part: the in-game tutorial pages 14–23, the look sensitivity slider in the pause menu,
// the exit popup that the pause menu's Exit shows during the tutorial.
public static partial class Scenes
{
	static void TutorialMission(GameController game)
	{
		game.TutorialPages = new GameObject[10];
		for (int i = 0; i < game.TutorialPages.Length; i++)
			game.TutorialPages[i] = Obj("TutorialPage" + (14 + i), game.transform, false);

		Transform pause = game.guicontroller.PauseButton.transform;
		SensitivityButton slider = Button<SensitivityButton>("Sensitivity", pause, new Vector3(0, -250, -10));
		slider.MinX = -95;
		slider.MaxX = 95;
		slider.SensitivityText = Text("Value", pause);
		game.ExitPopup = Obj("ExitPopup", game.guicontroller.transform, false);
	}
}
