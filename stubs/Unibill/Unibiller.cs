// Stand-in for the Unibill billing SDK: products, purchases (answered unpaid) and virtual currency balances kept in PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public enum PurchaseType
{
    Consumable,
    NonConsumable,
}

public enum UnibillState
{
    SUCCESS,
    CANCELLED,
    SERVER_ERROR,
}

public class PurchasableItem
{
    public PurchasableItem(string id)
    {
        Id = id;
    }

    public string Id { get; }
    public string localizedPriceString { get { return "$0.99"; } }
}

namespace Unibill
{
    public class ProductDefinition
    {
        public ProductDefinition(string id, PurchaseType type)
        {
            Id = id;
        }

        public string Id { get; }
    }

    public class PurchaseFailedEvent
    {
    }
}

public static class Unibiller
{
    // Prefix of the PlayerPrefs keys that hold the currency balances: "Unibill.balance.<currency>".
    public const string BalanceKeyPrefix = "Unibill.balance.";

    public static event Action<UnibillState> onBillerReady;
    public static event Action<PurchasableItem> onPurchaseComplete;
    public static event Action<Unibill.PurchaseFailedEvent> onPurchaseFailed;
    // No purchase is deferred and nothing is restored, so these never fire.
    public static event Action<PurchasableItem> onPurchaseDeferred { add { } remove { } }
    public static event Action<bool> onTransactionsRestored { add { } remove { } }

    public static PurchasableItem[] AllPurchasableItems { get; private set; } = new PurchasableItem[0];

    // Ids of the items passed to initiatePurchase, in order.
    public static readonly List<string> InitiatedPurchases = new List<string>();

    public static void Initialise(List<Unibill.ProductDefinition> products)
    {
        var items = new List<PurchasableItem>();
        foreach (var product in products)
            items.Add(new PurchasableItem(product.Id));
        AllPurchasableItems = items.ToArray();
        if (onBillerReady != null)
            onBillerReady(UnibillState.SUCCESS);
    }

    public static PurchasableItem GetPurchasableItemById(string id)
    {
        foreach (var item in AllPurchasableItems)
            if (item.Id == id)
                return item;
        return null;
    }

    // The store takes no payment here: every purchase fails.
    public static void initiatePurchase(PurchasableItem item, string developerPayload = "")
    {
        InitiatedPurchases.Add(item.Id);
        if (onPurchaseFailed != null)
            onPurchaseFailed(new Unibill.PurchaseFailedEvent());
    }

    // For tests only: the store reports the registered product as paid.
    public static void CompletePurchaseForTest(string id)
    {
        var item = GetPurchasableItemById(id);
        if (item == null)
            throw new ArgumentException("No purchasable item with id " + id);
        if (onPurchaseComplete != null)
            onPurchaseComplete(item);
    }

    // For tests: forgets the products, the recorded purchases and every event subscriber (balances stay in PlayerPrefs).
    public static void Reset()
    {
        AllPurchasableItems = new PurchasableItem[0];
        InitiatedPurchases.Clear();
        onBillerReady = null;
        onPurchaseComplete = null;
        onPurchaseFailed = null;
    }

    public static decimal GetCurrencyBalance(string currencyId)
    {
        string text = PlayerPrefs.GetString(BalanceKeyPrefix + currencyId, "0");
        return decimal.Parse(text, CultureInfo.InvariantCulture);
    }

    public static void CreditBalance(string currencyId, decimal amount)
    {
        SetBalance(currencyId, GetCurrencyBalance(currencyId) + amount);
    }

    public static bool DebitBalance(string currencyId, decimal amount)
    {
        decimal balance = GetCurrencyBalance(currencyId);
        if (balance < amount)
            return false;
        SetBalance(currencyId, balance - amount);
        return true;
    }

    private static void SetBalance(string currencyId, decimal balance)
    {
        PlayerPrefs.SetString(BalanceKeyPrefix + currencyId, balance.ToString(CultureInfo.InvariantCulture));
        PlayerPrefs.Save();
    }
}
