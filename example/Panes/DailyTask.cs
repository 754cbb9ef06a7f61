/*
 * Builds the daily tasks pane, its share popup and the menu button that opens it. The controller
 * and the menu point at each other, and the controller gets a book of three task rows made by
 * Task. The share popup points back at both the menu and the controller. Task builds one row and
 * wires its reward button back to the controller with a 1-based ID.
 */
using UnityEngine;

// The daily tasks pane (the book of three tasks), its menu button and the share popup of task 3.
public static partial class Scenes
{
	static GameObject DailyTaskPane(MenuController menu)
	{
		DailyTaskContoller tasks = menu.dailyTaskContoller = Add<DailyTaskContoller>("DailyTask", menu.transform);
		tasks.menuController = menu;
		tasks.upperBarcontroller = menu.upperBarcontroller;
		tasks.ShowHideSound = Add<AudioSource>("Audio", tasks.transform);
		tasks.Fade = Obj("Fade", tasks.transform, false);
		tasks.Book = Obj("Book", tasks.transform);
		// A collider on the pane's root covering a 1366 by 768 area, left disabled at build time.
		BoxCollider outside = tasks.gameObject.AddComponent<BoxCollider>();
		outside.size = new Vector3(1366, 768, 1);
		outside.enabled = false;
		tasks.dailyTask1 = Task(tasks, 1);
		tasks.dailyTask2 = Task(tasks, 2);
		tasks.dailyTask3 = Task(tasks, 3);
		tasks.dailyTask3.ButtonText.text = "Go";
		// Moved down only after the three rows are parented to it, so they move with it.
		tasks.Book.transform.position = new Vector3(0, -845, 0);

		SharePopupMenu share = tasks.sharePopupMenu = Add<SharePopupMenu>("SharePopupMenu", tasks.transform, false);
		share.menuController = menu;
		share.dailyTaskContoller = tasks;
		share.GoldAmount = Text("GoldAmount", share.transform);
		share.SilverAmount = Text("SilverAmount", share.transform);
		Button<FacebookButton>("Facebook", share.transform, new Vector3(0, 0, -30));
		Button<CloseSharePopupMenu>("Close", share.transform, new Vector3(250, 200, -30)).sharePopupMenu = share;

		ShowDailyTask show = Button<ShowDailyTask>("ShowDailyTask", menu.transform, new Vector3(-500, 300, -5));
		show.menuController = menu;
		show.dailyTaskContoller = tasks;
		show.NewIco = Obj("NewIco", show.transform);
		return tasks.gameObject;
	}

	// A row of the book: name, reward, progress, and the reward button or the check mark.
	static DailyTask Task(DailyTaskContoller tasks, int id)
	{
		DailyTask task = Add<DailyTask>("Task" + id, tasks.Book.transform);
		task.dailyTaskController = tasks;
		task.Name = Text("Name", task.transform);
		task.Reward = Text("Reward", task.transform);
		task.Progress = Text("Progress", task.transform);
		// Rows stack down by id: id 1 puts the button at y 150, id 2 at 50 and id 3 at -50.
		DailyTaskButton button = Button<DailyTaskButton>("Button", task.transform, new Vector3(300, 250 - 100 * id, -10));
		button.dailyTaskController = tasks;
		button.ID = id;
		task.Button = button.gameObject;
		task.ButtonText = Text("ButtonText", button.transform);
		task.Check = Obj("Check", task.transform, false);
		return task;
	}
}
