/*
 * Runs one boost shop tile. Init switches between infinite and counted display: infinite shows the
 * description, the infinite icon and the colored background, while counted shows only Amount.
 * Touches are forwarded to BoostItemController unless Clicker.touchLock is set, and release or Buy
 * passes this tile's boost value.
 */
using UnityEngine;

public class BoostItem : MonoBehaviour {

    public BoostItemController boostItemController;

    public SpriteRenderer BoostPlaceHolder;

    public bool Infinite;
    public TextMesh Name;
    public TextMesh Desc;
    public TextMesh Cost;
    public BoostEnum boost;

    public GameObject InfiniteIco;
    public TextMesh Amount;

    private float time;

    public GameObject ColorBg;

    void Start () {
    }

    void Update () {
    }

    public void Init()
    {
        Amount.gameObject.SetActive(!Infinite);
        Desc.gameObject.SetActive(Infinite);
        InfiniteIco.SetActive(Infinite);
        ColorBg.SetActive(Infinite);
    }

    void OnMouseDown () 
    {
        if(!Clicker.touchLock)
        {
            boostItemController.OnTouchDown1();
        }
    }

    void OnMouseDrag () 
    {
        if(!Clicker.touchLock)
        {
            boostItemController.OnTouchDrag1();
        }
    }

    void OnMouseUp () 
    {
        if(!Clicker.touchLock)
        {
            boostItemController.OnTouchUp1(boost);
        }
    }

    public void Buy () 
    {
        boostItemController.Buy(boost);
    }
}
