/*
 * Holds the scene references for one daily-task row: its name, reward, progress and button texts,
 * its button and check mark, and the controller it belongs to.
 */
using UnityEngine;

public class DailyTask : MonoBehaviour
{
	public DailyTaskContoller dailyTaskController;

	public TextMesh Name;

	public TextMesh Reward;

	public TextMesh Progress;

	public TextMesh ButtonText;

	public GameObject Button;

	public GameObject Check;
}
