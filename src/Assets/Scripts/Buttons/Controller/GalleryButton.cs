/*
 * Click handler that asks the menu controller to show the gallery pane and returns 0.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GalleryButton : MonoBehaviour, IClickable
{
    public MenuController menuController;

    #region IClickable implementation

    public float Clicked()
    {
        menuController.ShowGalleryPane();
        return 0;
    }

    #endregion
}
