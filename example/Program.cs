// The engine's part: makes the scene, sends Start, Update and a hit per speed given, prints what each script did.
using System;
using UnityEngine;
using UnityEngine.UI;

var level = new GameObject("LevelManager").AddComponent<LevelManager>();
level.ThiefGauge = new GameObject("ThiefGauge").AddComponent<Image>();
new GameObject("MenuManager").AddComponent<MenuManager>();
new GameObject("Home").AddComponent<CanvasGroup>().alpha = 0;
new GameObject("CashSound").AddComponent<AudioSource>();
var store = new GameObject("InAppManager").AddComponent<InAppManager>();
// The tag matters: in SceneTests a hit from a car tagged Untagged leaves the thief's gauge as it
// was.
var player = new GameObject("Player") { tag = "Player" };
var thief = new GameObject("Thief");
thief.AddComponent<Rigidbody>();
thief.AddComponent<RCCAICarController>();
var thiefCar = thief.AddComponent<ThiefCollisionManager>();
thiefCar.Energy = 100;
thiefCar.EnergyImpactMultiplier = 1;
GlobalsData.shadows = true;
var light = new GameObject("Light").AddComponent<Light>();
light.gameObject.AddComponent<ShadowToggler>();
var icon = new GameObject("LoaderIcon").AddComponent<RotateLoaderIcon>();

Time.deltaTime = 0.02f;
// Start reaches every object before any Update. Two Updates follow because the billing stub runs
// only the answers queued before each Update, so a request made while answers run waits a frame.
SendToScene("Start");
SendToScene("Update");
SendToScene("Update");
foreach (var speed in args)
{
    thief.SendMessage("OnCollisionEnter", new Collision { gameObject = player, relativeVelocity = new Vector3(0, 0, float.Parse(speed)) });
    Console.WriteLine($"Hit at {speed}: thief gauge {level.ThiefGauge.fillAmount}, {level.CurrentState}");
}
// Nothing here sets PaidByTest, so on the next Update the stub answers this purchase as unpaid,
// with response 1.
store.PurchaseProduct("pack_a");
SendToScene("Update");
store.RestorePurchase();
Console.WriteLine($"Cash {GlobalsData.PlayerCash}, shadows {light.shadows}, loader icon at {icon.transform.eulerAngles.z} degrees");

// Copying the scene to an array first lets a message add objects without breaking the loop.
static void SendToScene(string message) => Array.ForEach(GameObject.scene.ToArray(), gameObject => gameObject.SendMessage(message));
