/*
 * In Awake, shifts a UI element's local x once, based on Device.UIRange compared with designLimit,
 * then removes this component. The static overload does the same math for a given position and
 * returns the result.
 */
using UnityEngine;

public class UIFloatingElement : MonoBehaviour {

    public enum UIFloatSide { Left, Right }
    public enum UIFloatType { Relative, Proportional }

    public UIFloatSide side = UIFloatSide.Left;
    public UIFloatType type = UIFloatType.Relative;

    float designLimit = 1.3333334f;

    void Awake()
    {
        AdjustPosition();
    }

    public void AdjustPosition()
    {
        Vector3 pos = transform.localPosition;

        if (type == UIFloatType.Relative)
        {
            float sideMark = (side == UIFloatSide.Left) ? -1 : +1;
            float uiRange;

            // UI range fix on tablets
            uiRange = Device.UIRange * sideMark;
            if (Camera.main != null)
            {
                // Relative mode moves x by sideMark * (UIRange - designLimit) * orthographic size.
                // For Left, with UIRange 1.8, designLimit 1.33 and size 5, that is about -2.3,
                // pushing the element further left. Without a main camera, the size factor is 1.
                pos.x = transform.localPosition.x + (-designLimit * sideMark + uiRange) * Camera.main.orthographicSize;
            }
            else
            {
                pos.x = transform.localPosition.x + (-designLimit * sideMark + uiRange) * 1;
            }
        }
        else
        {
            // Proportional mode rescales x by UIRange / designLimit.
            pos.x = transform.localPosition.x / designLimit * Device.UIRange;
        }

        transform.localPosition = pos;

        // Removing the component right after the shift keeps it from being applied again.
        Component.Destroy(this);
    }

    public static Vector3 AdjustPosition(Vector3 position,
            UIFloatSide side, UIFloatType type)
    {
        float designLimit = 1.3333334f;
        Vector3 pos = position;
        
        if (type == UIFloatType.Relative)
        {
            float sideMark = (side == UIFloatSide.Left) ? -1 : +1;
            float uiRange;

            uiRange = Device.UIRange * sideMark;
            pos.x = position.x + (-designLimit * sideMark + uiRange)
                    * Camera.main.orthographicSize;
        }
        else
        {
            pos.x = position.x / designLimit * Device.UIRange;
        }

        return pos;
    }
}
