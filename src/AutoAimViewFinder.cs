/*
 * Moves a reticle sprite toward the nearest target's on-screen position each frame and records
 * where it points in perspective-camera pixels. Update prefers a non-immune boss, then a living
 * enemy, then a shootable object. Empty enemy and object slots are searched again on separate
 * timers. AutoAim projects the target into a coordinate space 768 units high centred on zero,
 * steps the reticle toward it, and snaps and locks once it is close enough.
 */
using UnityEngine;
using System.Collections;

public class AutoAimViewFinder : MonoBehaviour {

	public GameController	gameController;
	public Camera			cameraPersp;
	public Camera			cameraOrt;
	
	public  Vector3 			ViewFinderOnPerspCam; //这个是视角找到准心的位置
	private EnemyController 	target;		  //自动瞄准的对象
	private BossController		targetboss;
	private GameObject			targetObj;		  //目标物品类型
	private Vector2 			TargetOnScreen;   //目标的屏幕坐标 (投影坐标)
	private Vector2 			ViewFinderOnScreen;//取景框的屏幕坐标 (投影坐标)
	private Vector2				Helper;		 	  //辅助Vec2变量
	private Vector3				temp;			   //辅助Vec3变量


	public SpriteRenderer[] ViewFinders;	      //四个角的数组 从左上角开始顺序排列

	private float timeToFind = 0.5f;			//0.5秒每次确定点的位置
	private float timeToFindObj = 0.2f;			//0.2秒每次确定点的物品
	private float speed      = 7f;			   //取景框的移动速度

	private float x;     //屏幕尺寸
	private float y = 768f;

	void Update()
	{
		// Width of the 768-high space at the current aspect ratio, e.g. 1024x768 gives 1024 and
		// 1920x1080 gives about 1365.3.
		x = 768f*Screen.width/Screen.height;
		if(target!=null)
		{
			// Clearing a dying enemy here starts the search timer below.
			if(target.AI==EnemyAI.Dying){
				target=null;
			}
		}
		if(targetboss!=null)
		{
			// An immune boss freezes the reticle and also blocks the enemy and object branches.
			if(!targetboss.Immune){
			AutoAim(targetboss.HeadShotPlaceHolder);
			}
		}
		else if(target!=null)
		{
			if(target.AI!=EnemyAI.Dying)
				AutoAim(target.HeadShotPlaceHolder);
		}
		else if (targetObj != null)
		{
			AutoAim(targetObj);
		}

		// The object search runs whether or not an enemy is held, but objects are only aimed at
		// when there is no boss or enemy.
		if(targetObj==null)
		{
			timeToFindObj -= Time.deltaTime;
			if (timeToFindObj <= 0) {
					timeToFindObj = 0.2f;
					targetObj = FindObjects();
			}
		}

		if(target==null)
		{
			timeToFind -= Time.deltaTime;
			if (timeToFind <= 0) {
					timeToFind = 0.5f;
					target = FindTarget();
			}
		}
	}

	/// <summary>
	/// Static, so every instance of this component shares one lock state.
	/// </summary>
	private static bool locked = false;
	IEnumerator ViewFinderAnim()
	{
		while(true)
		{
			ViewFinders[0].transform.Rotate(0f,0f,0f);
			ViewFinders[1].transform.Rotate(0f,0f,0f);
			ViewFinders[2].transform.Rotate(0f,0f,0f);
		}
	}

	private void ColorViewFinder()
	{
		for(int i=0;i<ViewFinders.Length;i++)
		{
			if (locked) {
					ViewFinders[i].color = new Color(0.64f,0.23f,0.09f);
			} else {
					ViewFinders[i].color = new Color(0f,0.75f,0.96f);
			}
		}
	}

	private void AutoAim(GameObject target)
	{
		locked = false;
		temp=cameraPersp.WorldToViewportPoint(target.transform.position);
		// Viewport 0..1 becomes a range centred on zero, e.g. viewport (0.75, 0.5) with x = 1024
		// gives (256, 0).
		temp=new Vector3(temp.x*x-x/2,temp.y*y-y/2,0);
		TargetOnScreen=new Vector2(temp.x,temp.y);
		ViewFinderOnScreen=new Vector2(transform.position.x,transform.position.y);
		Helper=TargetOnScreen-ViewFinderOnScreen;
		// Sum of axis offsets, e.g. an offset of (6, -3) sums to 9 and locks.
		if(Mathf.Abs(Helper.x)+Mathf.Abs(Helper.y)<=10f){	//自动瞄准 如果目标靠近取景器小于10 则锁定
			locked = true;
		}
		ColorViewFinder();
		if (locked) {
			// When locked, the reported point is the target's own pixel position on the
			// perspective camera.
			ViewFinderOnPerspCam=cameraPersp.WorldToScreenPoint(target.transform.position);
			ViewFinderOnScreen=TargetOnScreen;
			transform.position=new Vector3(ViewFinderOnScreen.x,ViewFinderOnScreen.y,transform.position.z);
		} else {
			Helper.Normalize();
			// A fixed 7-unit step each frame, not scaled by deltaTime.
			Helper*=speed;
			ViewFinderOnScreen+=Helper;
			//cameraort 正交相机
			ViewFinderOnPerspCam=cameraOrt.WorldToViewportPoint(transform.position);
			ViewFinderOnPerspCam=new Vector3(ViewFinderOnPerspCam.x*cameraPersp.pixelWidth,ViewFinderOnPerspCam.y*cameraPersp.pixelHeight,0);
			transform.position=new Vector3(ViewFinderOnScreen.x,ViewFinderOnScreen.y,transform.position.z);
		}
	}

	private void AutoAimv2(GameObject target){

		Vector3 targetPoint=cameraPersp.WorldToViewportPoint(target.transform.position);
		targetPoint=new Vector3(targetPoint.x*x-x/2,targetPoint.y*y-y/2,0);
		TargetOnScreen=new Vector2(targetPoint.x,targetPoint.y);
		Vector2 position=new Vector2(transform.position.x,transform.position.y);
		// Jumps straight onto the target with no step limit.
		position=TargetOnScreen;
		transform.position=new Vector3(position.x,position.y,transform.position.z);
	}

	EnemyController FindTarget()
	{
		EnemyController Targeter=null;
		// Only enemies within 1000 units of the player qualify. The strict comparison keeps the
		// earlier index on ties.
		float min=1000f;
		for(int i=0;i<gameController.wavemanager.EnemysOnMap.Length;i++)
		{
			if(gameController.wavemanager.EnemysOnMap[i]!=null)
			{
				if(gameController.wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().AI!=EnemyAI.Dying)
					if(Mathf.Abs(Vector3.Distance(gameController.playercontroller.transform.position,gameController.wavemanager.EnemysOnMap[i].transform.position))<min){
						Targeter = gameController.wavemanager.EnemysOnMap[i].GetComponent<EnemyController>();
						min=Vector3.Distance(gameController.playercontroller.transform.position,gameController.wavemanager.EnemysOnMap[i].transform.position);
					}
			}
		}

		return Targeter;
	}

	GameObject FindObjects()
	{
		GameObject Targeter=null;
		// Same nearest-within-1000 rule as FindTarget, with no dying check.
		float min=1000f;
		for(int i=0;i<gameController.ShootingDownObjects.Length;i++)
		{
			if(gameController.ShootingDownObjects[i]!=null)
			{
				if(Mathf.Abs(Vector3.Distance(gameController.playercontroller.transform.position,gameController.ShootingDownObjects[i].transform.position))<min){
					Targeter = gameController.ShootingDownObjects[i];
					min=Vector3.Distance(gameController.playercontroller.transform.position,gameController.ShootingDownObjects[i].transform.position);
				}
			}
		}

		return Targeter;
	}

}
