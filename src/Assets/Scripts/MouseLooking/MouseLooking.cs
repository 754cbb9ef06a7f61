/*
 * Turns the camera from touch drags on the left two thirds of the screen, and ignores touches that
 * land on the grenade or medkit buttons. Each frame it first measures how far the view turned
 * since the last frame and adds that to the player's Aim value. Input is accepted only after
 * StartCheck runs one second after Start and a key or touch has been seen. Stun adds a pitch
 * offset that decays back toward zero. Yaw and pitch are kept as angles, clamped, and applied on
 * top of the starting local rotation.
 */
using UnityEngine;

public class MouseLooking : MonoBehaviour
{

    public GameController gameController;
    public float sensitivityX = 5F;
    public float sensitivityY = 5F;
    public float minimumX = -360F;
    public float maximumX = 360F;
    public float minimumY = -60F;
    public float maximumY = 60F;
    public Vector3 rot;
    public GameObject cotrollerbg, cotrollertop;
    public float delayMouse = 1;
    float rotationX = 0F;
    float rotationY = 0F;
    float rotationXtemp = 0F;
    float rotationYtemp = 0F;
    Quaternion originalRotation;
    /// <summary>
    /// Extra pitch from Stun. Each frame removes a twentieth of it.
    /// </summary>
    float stunY = 0;
    Vector2 controllerPositionTemp;
    Vector2 controllerPositionNext;
    public bool screenTouched;
    public bool startCheck;
    private Vector2 movingCenterPosition;
    private Vector3 rotnormalized;

    public GrenadeButton GrenadeGO;
    public MedkitButton MedkitGO;
    public Camera cameragui;

    Vector2 temppos;
    float posforgrenadex,posforgrenadey;
    float posformedkitx,posformedkity;

    void Update()
    {
        if (GameController.isPause)
        {
            return;
        }
        rotnormalized = transform.eulerAngles;
        // Maps pitch into -180..180, so looking slightly up reads as a small negative angle
        // instead of near 360.
        if (rotnormalized.x>180)
        {
            rotnormalized.x -= 360;
        }
        gameController.playercontroller.Aim += Mathf.Abs(rot.x - rotnormalized.x) / 10;
        // Gives the shortest signed yaw difference across the 0/360 wrap. For example, going from
        // 350 to 10 gives (340+540)%360-180 = -20, which adds 2 to Aim.
        gameController.playercontroller.Aim += Mathf.Abs((rot.y - rotnormalized.y + 540) % 360 - 180) / 10;
        gameController.playercontroller.Aim += Mathf.Abs(rot.z - rotnormalized.z) / 10;
        rot = rotnormalized;
        // Once set, screenTouched stays true. The one-second startCheck delay keeps input from the
        // first second from starting the look control.
        if (Input.anyKey && startCheck)
        {
            screenTouched = true;
                
        }

        if (screenTouched)
        {
            stunY = stunY +((0-stunY)/20);
            // Measures each touch against both buttons' screen positions and stops at the first
            // touch within 70 pixels on both axes of either button. The offsets left over from the
            // last touch checked then decide the early return below, which blocks looking for the
            // whole frame.
            for (int i = 0; i < Input.touchCount; i++)
            {
                temppos = cameragui.WorldToScreenPoint(GrenadeGO.transform.position);
                posforgrenadex = Input.GetTouch(i).position.x - temppos.x;
                posforgrenadey = Input.GetTouch(i).position.y- temppos.y;

                temppos = cameragui.WorldToScreenPoint(MedkitGO.transform.position);
                posformedkitx = Input.GetTouch(i).position.x - temppos.x;
                posformedkity = Input.GetTouch(i).position.y - temppos.y;
                if (Mathf.Abs(posforgrenadex) < 70 && Mathf.Abs(posforgrenadey) < 70 || Mathf.Abs(posformedkitx) < 70 && Mathf.Abs(posformedkity) < 70)
                    break;

            }

            if (70 > posforgrenadex && posforgrenadex > -70 && 70 > posforgrenadey && posforgrenadey > -70)
            {
                return;
            }
            if (70 > posformedkitx && posformedkitx > -70 && 70 > posformedkity && posformedkity > -70)
            {
                return;
            }



            if (Time.timeScale > 0)
            {
                for (int i = 0; i < Input.touchCount; i++)
                {

                    // Only the first touch in the left two thirds is used for looking; the break
                    // skips the rest. The division is integer, so a width of 1920 gives 1280.
                    if (Input.GetTouch(i).position.x < Screen.width/3*2)
                    {
                        if (Input.GetTouch(i).phase == TouchPhase.Began)
                        {
                            // Touch positions are normalised to a 0..1000 grid with y flipped, so
                            // drag speed does not depend on the screen resolution.
                            controllerPositionNext = new Vector2(Input.GetTouch(i).position.x / Screen.width * 1000f, (Screen.height - Input.GetTouch(i).position.y) / Screen.height * 1000f);
                            controllerPositionTemp = controllerPositionNext;
                        }
                        else
                        {
                            controllerPositionNext = new Vector2(Input.GetTouch(i).position.x / Screen.width * 1000f, (Screen.height - Input.GetTouch(i).position.y) / Screen.height * 1000f);
                            Vector2 controllerPosition = controllerPositionNext - controllerPositionTemp;
                            // Rotation grows with the finger's offset from a trailing anchor,
                            // scaled by sensitivity and frame time. The anchor then moves halfway
                            // toward the finger each frame, so a held finger turns the view less
                            // and less.
                            rotationX = rotationXtemp + controllerPosition.x * (Global.Sensitivity + 1) * 0.22f * Time.deltaTime;
                            rotationY = rotationYtemp + -controllerPosition.y * (Global.Sensitivity + 1) * 0.22f * Time.deltaTime;

                            controllerPositionTemp = Vector2.Lerp(controllerPositionTemp, controllerPositionNext, 0.5f);
                        }
                        break;
                    }


                }

            }
            // Tutorial page 14 moves on once the view has turned more than 2 degrees in total.
            if (MenuController.IsTutorial && MenuController.TutorialPage == 14 && (Mathf.Abs(rotationX) + Mathf.Abs(rotationY)) > 2)
            {
                MenuController.TutorialPage = 15;
            }
            
            // A full turn resets yaw and its base to 0. This is the same heading, and it keeps the
            // angle from growing without bound.
            if (rotationX >= 360)
            {
                rotationX = 0;
                rotationXtemp = 0;

            }
            if (rotationX <= -360)
            {
                rotationX = 0;
                rotationXtemp = 0;
            }


                rotationX = ClampAngle(rotationX, minimumX, maximumX);
                rotationY = ClampAngle(rotationY, minimumY, maximumY);

                Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
                // The stun offset is added after clamping, so a stun can push pitch past the ±60
                // limit for a while.
                Quaternion yQuaternion = Quaternion.AngleAxis(rotationY + stunY, Vector3.left);
                transform.localRotation = originalRotation * xQuaternion * yQuaternion;
                rotationXtemp = rotationX;
                rotationYtemp = rotationY;
            }
    }

    public void StartCheck()
    {
        startCheck = true;
    }
    public void Stun(float val)
    {
        stunY = val;
    }

    public void Grenade()
    {

    }

    void Awake()
    {
        startCheck = false;
        screenTouched = false;
    }

    void Start()
    {
        rot = transform.eulerAngles;
        if (rigidbody)
            rigidbody.freezeRotation = true;
        originalRotation = transform.localRotation;
        rotationX = 0f;
        Invoke("StartCheck", 1);
    }

    /// <summary>
    /// Wraps the angle by one turn at most, then clamps it. With the default yaw limits of ±360,
    /// the clamp only matters for pitch.
    /// </summary>
    static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp(angle, min, max);
    }
}
