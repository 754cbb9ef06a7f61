/*
 * Runs a vertically scrolling list of bank tiles, one per IAPKeys entry, and starts purchases
 * through Unibiller. Init must run before Update or any touch handler, because they all index
 * BankItems. Scrolling shares one value, actualPosition, which is the negated index of the top
 * tile. Drag handlers move it directly, OnTouchUp1 converts the last drag step into a kick
 * velocity that Update decays, and SetAtNearest snaps it to a whole tile. A short, nearly still
 * tap buys the tapped tile's item, and completed purchases refresh the upper bar.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Serializable so Unity can show and save these fields in the inspector.
/// </summary>
[System.Serializable]
public class BankObject
{
    public BankItemEnum bankenum;
    public Sprite MoneyTexture;
    public int FakeCurrency;
    public int RealCurrency;
    public bool BigSale;
    public bool MostPopular;
}

public class BankItemsController : MonoBehaviour {

    public GameObject BankItemPrefab;

    public UpperBarcontroller upperBarcontroller;

    /// <summary>
    /// The 1-based index of the tile that MoveToFocus scrolls to the top. For example, 3 gives a
    /// target actualPosition of -2.
    /// </summary>
    public static int BankFocus = 1;

    public static BankItemsController instance;

    private BankItem[] BankItems;

    public Sprite[] bankSprites;

    public AudioSource ClickSound;

    private float kick;
    private float actualPosition;
    private float startPosition;
    private float time;
    private bool onTouch;

    private string logTag;

    /// <summary>
    /// Parallel arrays, matched by index. The key's GOLD or SILVER prefix decides which currency
    /// texts a tile gets, and the value at the same index replaces the tile's PutchaseID in
    /// backup-shop mode.
    /// </summary>
    private string[] IAPKeys = new string[]{"GOLDIAP1","GOLDIAP2","GOLDIAP3","GOLDIAP4","GOLDIAP5","SILVERIAP1","SILVERIAP2","SILVERIAP3","SILVERIAP4","SILVERIAP5"};
    private string[] IAPValues = new string[]{ "GOLD75", "GOLD450", "GOLD1400", "GOLD4000", "GOLD7200", "SILVER37500", "SILVER225000", "SILVER700000", "SILVER2000000", "SILVER3600000"};

    void Start () 
    {
        instance = this;
        logTag = "[BankItemsController] ";
        // Unibiller's event is static, so OnDestroy must remove this handler again.
        Unibiller.onPurchaseComplete += onPurchaseComplete;
    }

    public void Show()
    {
        Global.ShopEntry++;
        this.StartCoroutine(MoveToFocus);
    }

    IEnumerator MoveToFocus()
    {
        yield return null;
        // Eases toward the target by 10% of the remaining gap each frame and stops within 0.1.
        // From 0 toward -2, this gives -0.2, then -0.38, and so on, before the final value is set
        // exactly.
        while(Mathf.Abs(actualPosition-(-(BankFocus-1))) > 0.1)
        {
            actualPosition += (-(BankFocus-1)-actualPosition)*0.1f;
            for (int i=0; i<BankItems.Length; i++)
            {
                // Tiles are 165 units apart, and tile i sits at y = 160 when actualPosition is -i.
                BankItems[i].gameObject.transform.localPosition = new Vector3(135, 160 - 165*(actualPosition + i), -1);
            }
            yield return null;
        }
        actualPosition = -(BankFocus-1);
    }

	void Update () 
    {
        // kick is a per-frame velocity. Passing 0.4 beyond either end (0, or -(Length-3)) cancels
        // it and snaps back.
        if (Mathf.Abs(kick) > 0.02f)
        {
            actualPosition += kick;
            if (actualPosition > 0.4) 
            {
                kick = 0.0f;
                StartCoroutine("SetAtNearest");
            }
            if (actualPosition < -(BankItems.Length-3) - 0.4) 
            {
                kick = 0.0f;
                StartCoroutine("SetAtNearest");
            }
            // Decays the speed by 5% per frame. Once it falls to 0.02 or below and no finger is
            // down, the else branch snaps to a tile.
            kick -= kick/20;
            for (int i=0; i<BankItems.Length; i++)
            {
                BankItems[i].gameObject.transform.localPosition = new Vector3(135, 160 - 165*(actualPosition + i), -1);
            }
        }
        else if(kick != 0 && !onTouch)
        {
            kick = 0;
            StartCoroutine("SetAtNearest");
        }

	}

    private void onPurchaseComplete(PurchasableItem purchasableItem) 
    {
        upperBarcontroller.UpdateStats();
    }

    void OnDestroy()
    {
        Unibiller.onPurchaseComplete -= onPurchaseComplete;
    }

    /// <summary>
    /// Creates and positions every tile, then sets its PutchaseID before reading PurchaseData,
    /// because the currency and description lookups use that ID. Each tile's own Init runs last.
    /// </summary>
    public void Init()
    {
        BankItems = new BankItem[IAPKeys.Length];

        for (int i=0; i<IAPKeys.Length; i++)
        {
            Vector3 position = new Vector3(135, 160 - i * 165, -1);
            GameObject bankItemObject = (GameObject)Instantiate(BankItemPrefab, position, gameObject.transform.rotation);
            bankItemObject.transform.parent = gameObject.transform;
            bankItemObject.transform.localPosition = position;
            BankItems[i] = bankItemObject.GetComponent<BankItem>();
            // Without BackupShop, the tile keeps the PutchaseID it already carries from the
            // prefab.
            if(ShopController.BackupShop)
            {
                BankItems[i].PutchaseID = IAPValues[i];
            }
            BankItems[i].ID = i;
            BankItems[i].bankItemController = this;
            // Tiles beyond the length of bankSprites keep the prefab's sprite.
            if(i < bankSprites.Length)
            {
                BankItems[i].MoneyPlaceHolder.sprite = bankSprites[i];
            }

            if(IAPKeys[i].StartsWith("GOLD"))
            {
                BankItems[i].FakeCurrency.text = "x"+PurchaseData.GetFakeGold(BankItems[i].PutchaseID).ToString();
                BankItems[i].RealCurrency.text = "x"+PurchaseData.GetRealGold(BankItems[i].PutchaseID).ToString();
            }
            else if(IAPKeys[i].StartsWith("SILVER"))
            {
                BankItems[i].FakeCurrency.text = "x"+PurchaseData.GetFakeSilver(BankItems[i].PutchaseID).ToString();
                BankItems[i].RealCurrency.text = "x"+PurchaseData.GetRealSilver(BankItems[i].PutchaseID).ToString();
            }

            if(PurchaseData.GetDesc(BankItems[i].PutchaseID) == "BigSale")
            {
                BankItems[i].BigSale.SetActive(true);
            }

            if(PurchaseData.GetDesc(BankItems[i].PutchaseID) == "MostPopular")
            {
                BankItems[i].BgColored.SetActive(true);
                BankItems[i].MostPopular.SetActive(true);
            }
            BankItems[i].Init();
        }
    }

    public void OnTouchDown1()
    {
        // SetAtNearest is started by name so that this string-based stop can interrupt a running
        // snap when a new touch begins.
        StopCoroutine("SetAtNearest");
        time = Time.time;
        onTouch = true;
        startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).y*5;
    }

    public void OnTouchDrag1()
    {
        // startPosition holds -5 times the previous viewport y, so this subtracts 5 × (current y −
        // previous y). Dragging up by the full screen height moves the list by 5 tiles.
        actualPosition -= startPosition + Camera.main.ScreenToViewportPoint(Input.mousePosition).y*5;
        if (actualPosition > 0.4f) 
        {
            actualPosition = 0.4f;
        }
        else if (actualPosition < -(BankItems.Length-3) - 0.4f)  
        {
            actualPosition = -(BankItems.Length-3) - 0.4f;
        }
        startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).y*5;
        for (int i=0; i<BankItems.Length; i++)
        {
            BankItems[i].gameObject.transform.localPosition = new Vector3(135, 160 - 165*(actualPosition + i), -1);
        }
    }

    public void OnTouchUp1(string purchasableId)
    {
        if (Time.time - time < 0.4f) 
        {
            // On a touch shorter than 0.4 s, the last frame's drag step becomes the fling
            // velocity.
            kick = -(startPosition + Camera.main.ScreenToViewportPoint(Input.mousePosition).y*5);
        }

        // A touch shorter than 0.2 s with almost no movement counts as a tap. The list snaps and
        // the tapped item is bought.
        if(Time.time - time < 0.2f && Mathf.Abs(kick) < 0.08001f)
        {
            kick = 0;
            StartCoroutine("SetAtNearest");
            Buy(purchasableId);
        }

        if(Mathf.Abs(kick) < 0.01f)
        {
            kick = 0;
            StartCoroutine("SetAtNearest");
        }

        onTouch = false;
    }

    public IEnumerator SetAtNearest()
    {
        // The target is actualPosition clamped to [-(Length-3), 0] and rounded. From -2.3 toward
        // -2, the value steps by 0.08 per frame (-2.22, -2.14, -2.06, -1.98), then rounds to -2.
        if(actualPosition - Mathf.RoundToInt(Mathf.Clamp(actualPosition,-(BankItems.Length-3),0)) > 0.05)
        {
            actualPosition -= 0.08f;
            yield return null;
            // Each step yields one frame, then starts a fresh named instance, so the snap can
            // still be stopped by name.
            StartCoroutine("SetAtNearest");
        }
        else if(actualPosition - Mathf.RoundToInt(Mathf.Clamp(actualPosition,-(BankItems.Length-3),0)) < -0.05)
        {
            actualPosition += 0.08f;
            yield return null;
            StartCoroutine("SetAtNearest");
        }
        else
        {
            kick = 0;
            actualPosition = Mathf.RoundToInt(actualPosition);
        }

        for (int i=0; i<BankItems.Length; i++)
        {
            BankItems[i].gameObject.transform.localPosition = new Vector3(135, 160 - 165*(actualPosition + i), -1);
        }
    }

    public void Buy (string purchasableId) 
    {
        if (Device.IsConnected())
        {
            // Searches linearly and starts the first item whose Id matches. If no item matches,
            // nothing happens.
            for(int i=0; i<Unibiller.AllPurchasableItems.Length; i++)
            {
                if (Unibiller.AllPurchasableItems[i].Id == PurchaseData.GetIAPID(purchasableId))
                {
                    Unibiller.initiatePurchase(Unibiller.AllPurchasableItems[i], "");
                    break;
                }
			}

        } else {
            PopupController.instance.ShowInfoPopup("No internet connection.",null);
        }
    }
}
