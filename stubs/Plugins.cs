// Stand-ins for the car AI (no driving), save-file (a temp file per key) and analytics (a log line) plug-ins.
using System.IO;
using UnityEngine;

public class RCCAICarController : MonoBehaviour { }

public static class ES2
{
    public static void Save<T>(T data, string identifier) => File.WriteAllText(Path.Combine(Path.GetTempPath(), identifier), data.ToString());
}

public class GoogleAnalytics
{
    public static readonly GoogleAnalytics Client = new();

    public void SendEventHit(string category, string action, string label, int value) => Debug.Log("Analytics: " + category);
}
