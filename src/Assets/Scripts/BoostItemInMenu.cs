using UnityEngine;

// The in-game icon of an equipped boost.
public class BoostItemInMenu : MonoBehaviour
{
    public BoostEnum BoostEnum;
    public SpriteRenderer BoostTexture;
    public Sprite[] BoostSprites;

    // Shows the sprite of BoostEnum (BoostSprites is indexed by BoostEnum).
    public void Init()
    {
        BoostTexture.sprite = BoostSprites[(int)BoostEnum];
    }
}
