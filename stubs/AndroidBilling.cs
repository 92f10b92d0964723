// Stand-in for the Android billing plug-in, no store: it answers on its next Update, connects, owns nothing, and
// every purchase is unpaid unless a test's own call set PaidByTest.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T instance;

    public static T Instance => instance ? instance : instance = new GameObject(typeof(T).Name).AddComponent<T>();
}

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
    public static event Action<BillingResult> ActionBillingSetupFinished, ActionRetrieveProducsFinished, ActionProductPurchased;

    public bool PaidByTest; // set by no code outside a test
    public readonly BillingInventory inventory = new();
    readonly List<Action> answers = new();

    public void LoadStore() => answers.Add(() => ActionBillingSetupFinished?.Invoke(Success));

    public void RetrieveProducDetails() => answers.Add(() => ActionRetrieveProducsFinished?.Invoke(Success));

    static BillingResult Success => new BillingResult { isSuccess = true, message = "OK" };

    public void Purchase(string sku) => answers.Add(() =>
    {
        if (PaidByTest) inventory.Add(sku);
        var result = PaidByTest ? Success : new BillingResult { response = 1, message = "Not paid" };
        result.purchase = new GooglePurchaseTemplate { SKU = sku };
        ActionProductPurchased?.Invoke(result);
    });

    void Update()
    {
        var due = answers.ToArray();
        answers.Clear();
        Array.ForEach(due, answer => answer());
    }
}

public class BillingInventory : HashSet<string> { public bool IsProductPurchased(string sku) => Contains(sku); }

public class BillingResult { public bool isSuccess; public int response; public string message; public GooglePurchaseTemplate purchase; }

public class GooglePurchaseTemplate { public string SKU; }

/// <summary>
/// This stub writes the title and message as one console line, while the plug-in shows a native
/// Android dialog.
/// </summary>
public class AndroidMessage { public static void Create(string title, string message) => Debug.Log(title + ": " + message); }
