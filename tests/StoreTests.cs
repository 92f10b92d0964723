using System;
using System.IO;
using UnityEngine;
using Xunit;

// The store's handlers are static: one InAppManager starts once for all these tests.
public class StoreTests
{
    static readonly bool unlockedWhenProductsLoaded;
    static readonly string savePath = Path.Combine(Path.GetTempPath(), "PC_0");
    readonly StringWriter log = new StringWriter();

    static StoreTests()
    {
        NewScene();
        new GameObject("InAppManager").AddComponent<InAppManager>().gameObject.SendMessage("Start");
        Buy("unlock_cars", true); // owned before the products answer
        // Clearing the flag after the purchase answer means the value read next reflects the later
        // frame, which runs answers queued while the first frame's answers ran.
        GlobalsData.AllCarsUnlocked = false;
        Frame();
        unlockedWhenProductsLoaded = GlobalsData.AllCarsUnlocked;
    }

    public StoreTests()
    {
        // The stub's bool test fails for objects no longer in the scene, so SA_Singleton builds a
        // new billing manager on next use.
        NewScene(); // its billing manager owns nothing
        File.Delete(savePath);
        Console.SetOut(log);
    }

    static void NewScene()
    {
        GameObject.scene.Clear();
        new GameObject("MenuManager").AddComponent<MenuManager>().CurrentMenu = new GameObject("Garage");
        GameObject.Find("Garage").AddComponent<CanvasGroup>();
        new GameObject("Home").AddComponent<CanvasGroup>().alpha = 0;
        new GameObject("CashSound").AddComponent<AudioSource>();
    }

    /// <summary>
    /// Copying the scene first lets an Update add objects without breaking the loop.
    /// </summary>
    static void Frame() => Array.ForEach(GameObject.scene.ToArray(), gameObject => gameObject.SendMessage("Update"));

    static void Buy(string sku, bool paid)
    {
        SA_Singleton<AndroidInAppPurchaseManager>.Instance.PaidByTest = paid;
        InAppManager.instance.PurchaseProduct(sku);
        Frame();
    }

    [Fact]
    public void StartConnectsLoadsProductsAndUnlocksOwnedCars() => Assert.True(unlockedWhenProductsLoaded);

    [Theory]
    [InlineData("pack_a", 15000)]
    [InlineData("pack_b", 35000)]
    [InlineData("pack_c", 100000)]
    [InlineData("pack_d", 500000)]
    [InlineData("pack_e", 1000000)]
    public void PaidPackCreditsCash(string sku, int amount)
    {
        int cash = GlobalsData.PlayerCash;
        Buy(sku, true);
        Assert.Equal(cash + amount, GlobalsData.PlayerCash);
        Assert.True(GameObject.Find("CashSound").GetComponent<AudioSource>().isPlaying);
        // The ES2 stub writes data.ToString(), so the file must hold the text of a Vector3 of cash
        // and tickets.
        Assert.Equal(new Vector3(GlobalsData.PlayerCash, GlobalsData.Ticketleft, 0).ToString(), File.ReadAllText(savePath));
    }

    [Fact]
    public void PaidUnlockOpensAllCarsAndGoesHome()
    {
        GlobalsData.AllCarsUnlocked = false;
        Buy("unlock_cars", true);
        Assert.True(GlobalsData.AllCarsUnlocked);
        Assert.Equal(1, GameObject.Find("Home").GetComponent<CanvasGroup>().alpha);
        Assert.Equal(0, GameObject.Find("Garage").GetComponent<CanvasGroup>().alpha);
    }

    [Fact]
    public void UnpaidPurchaseFailsAndCreditsNothing()
    {
        int cash = GlobalsData.PlayerCash;
        Buy("pack_e", false);
        Assert.Contains("Product Purchase Failed: 1 Not paid", log.ToString());
        Assert.Equal(cash, GlobalsData.PlayerCash);
        // The constructor deleted the file, so its absence shows that the failed purchase saved
        // nothing.
        Assert.False(File.Exists(savePath));
    }

    [Fact]
    public void RestoreUnlocksOnlyAnOwnedUnlock()
    {
        GlobalsData.AllCarsUnlocked = false;
        InAppManager.instance.RestorePurchase();
        Assert.Contains("No Purchase to Restore", log.ToString());
        Buy("unlock_cars", true);
        GlobalsData.AllCarsUnlocked = false;
        InAppManager.instance.RestorePurchase();
        Assert.True(GlobalsData.AllCarsUnlocked);
        Assert.Contains("Your purhase has been restored", log.ToString());
    }

    [Fact]
    public void InstanceIsTheScenesStoreElseOneFromThePrefab()
    {
        // The static constructor's store left with its scene, so the instance is a copy that the
        // stub's Instantiate names after an object called InAppManager.
        Assert.Equal("InAppManager(Clone)", InAppManager.instance.gameObject.name);
        GameObject.scene.Clear();
        var inScene = new GameObject("Store").AddComponent<InAppManager>();
        Assert.Same(inScene, InAppManager.instance);
    }
}
