/*
 * Connects the Android billing plugin's events to the game's state. Start keeps the object across
 * scene loads, subscribes to purchase and billing-setup events, and then calls LoadStore. When
 * setup succeeds, product details are requested; when they load, the manager is marked initialized
 * and an owned car unlock is reapplied. A successful purchase is matched by SKU to a cash credit
 * or to the all-cars unlock, then a sound plays and cash and tickets are saved for the current
 * save slot.
 */
using UnityEngine;
using System.Collections.Generic;

public class InAppManager : MonoBehaviour {

    /// <summary>
    /// SKU strings compared against purchase.SKU in OnProcessingPurchasedProduct; each pack maps to
    /// a fixed cash amount there.
    /// </summary>
    const string packA = "pack_a";

    const string packB = "pack_b";

    const string packC = "pack_c";

    const string packD = "pack_d";

    const string packE = "pack_e";

    /// <summary>
    /// Also checked against the store inventory at startup and in RestorePurchase.
    /// </summary>
    const string UnLock = "unlock_cars";

    /// <summary>
    /// Set to true only in OnRetrieveProductsFinished, after product details load successfully.
    /// </summary>
    bool _isInited = false;

    static Dictionary<string, int> productIdToCurrencyAmountMap = null; // a dictionary between the product ids and the currency amount to credit the user with.


    static InAppManager m_Instance = null;
    /// <summary>
    /// Lookup order is the cached field first, then a search of the scene, and last an instance of
    /// the "InAppManager" prefab from Resources; later calls reuse the cached object.
    /// </summary>
    public static InAppManager instance {
 get{
    // if we don't have a [m_Instance] set yet
    if(!m_Instance)
      // check if we have such an object in scene?
      m_Instance = FindObjectOfType(typeof(InAppManager)) as InAppManager;
     
    // if not, set one up
    if(!m_Instance) {
          // this comes from the resource folder
          var prefab = Resources.Load("InAppManager", typeof(InAppManager)) as InAppManager;
          m_Instance = (InAppManager)Instantiate(prefab);
    }
    
    // return the instance
    return m_Instance;
 }
}
    

    void Start()
    {
        DontDestroyOnLoad(this); // Don't worry, we have only one InAppManager object in the scene. We are just ensuring persistence between scenes.

        // Listen to all purchase events
        AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;

        // Listen to billing connection
        AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;



        // The connection result comes back through ActionBillingSetupFinished, so the handler is
        // attached before this call.
        SA_Singleton<AndroidInAppPurchaseManager>.Instance.LoadStore();

    }

    /// <summary>
    /// The outcome arrives later through ActionProductPurchased, handled by OnProductPurchased.
    /// </summary>
    public void PurchaseProduct(string sku)
    {
        SA_Singleton<AndroidInAppPurchaseManager>.Instance.Purchase(sku);
    }

    /// <summary>
    /// A failure shows a native dialog with the response code and message; the response is logged
    /// in both cases.
    /// </summary>
    static void OnProductPurchased(BillingResult result)
    {
        if(result.isSuccess) {
            OnProcessingPurchasedProduct(result.purchase);
        } else {
            AndroidMessage.Create("Product Purchase Failed", result.response + " " +  result.message);
        }


        Debug.Log("Purchased Responce: " + result.response.ToString() + " " + result.message);
    }

    static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase)
    {
        GoogleAnalytics.Client.SendEventHit("Try Purchase", purchase.ToString(), "inapp", -1);
    
    
        Debug.Log("Purchase " + purchase.SKU);
        // A SKU matching no case changes nothing and saves nothing. For example, pack_b on a
        // balance of 10000 gives 45000.
        switch(purchase.SKU) {
            case packA:
                GlobalsData.PlayerCash += 15000;
                CashSoundAndSave();
                break;
            case packB:
                GlobalsData.PlayerCash += 35000;
                CashSoundAndSave();
                break;
            case packC:
                GlobalsData.PlayerCash += 100000;
                CashSoundAndSave();
                break;
            case packD:
                GlobalsData.PlayerCash += 500000;
                CashSoundAndSave();
                break;
            case packE:
                GlobalsData.PlayerCash += 1000000;
                CashSoundAndSave();
                break;
            case UnLock:
                GlobalsData.AllCarsUnlocked = true;
                
                // Needs objects named "MenuManager" and "Home" in the loaded scene.
                GameObject.Find("MenuManager").GetComponent<MenuManager>().GotoMenu(GameObject.Find("Home"));
                
                // Plays the sound and saves the cash value even though cash is unchanged here.
                CashSoundAndSave();
                break;
        }
    }

    /// <summary>
    /// Cash goes in x and tickets in y of a Vector3, with z set to 0. The key adds the slot to
    /// "PC_", so slot 2 saves under "PC_2". It needs an object named "CashSound" that has an
    /// AudioSource.
    /// </summary>
    public static void CashSoundAndSave(){
        
        GameObject.Find("CashSound").GetComponent<AudioSource>().Play();
        
        Vector3 playerCash = new Vector3(GlobalsData.PlayerCash, GlobalsData.Ticketleft, 0);
        ES2.Save(playerCash, "PC_" + GlobalsData.SaveSlot);
        
    }

    /// <summary>
    /// One-shot handler that removes itself. On failure it only logs, and setup is not attempted
    /// again.
    /// </summary>
    static void OnBillingConnected(BillingResult result)
    {
        //remove listener
        AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
        if(result.isSuccess) {
            //Store connection is Successful. Next we loading product and customer purchasing details
            SA_Singleton<AndroidInAppPurchaseManager>.Instance.RetrieveProducDetails();
            AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinished;
        }
        Debug.Log("Connection Responce: " + result.response.ToString() + " " + result.message);
    }

    static void OnRetrieveProductsFinished(BillingResult result)
    {
        //remove listener
        AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinished;
        if(result.isSuccess) {
            //init is finished
            instance._isInited = true;

            // Reapplies an owned unlock at startup with no prompt to the user.
            if (SA_Singleton<AndroidInAppPurchaseManager>.Instance.inventory.IsProductPurchased(UnLock))
            {
                GlobalsData.AllCarsUnlocked = true;
            }
        }


        Debug.Log("Connection Responce: " + result.response.ToString() + " " + result.message);
    }
    /// <summary>
    /// Reads the store inventory loaded during initialization and shows a dialog in both outcomes.
    /// </summary>
    public void RestorePurchase() {
        //Restore Unlock All Cars

        if (SA_Singleton<AndroidInAppPurchaseManager>.Instance.inventory.IsProductPurchased(UnLock))
        {
            GlobalsData.AllCarsUnlocked = true;
            AndroidMessage.Create("Unlock All cars", "Your purhase has been restored");
        } else {
            AndroidMessage.Create("No Purchase to Restore", "Sorry there is no previous purchase to restore");        
        }
    }


}
