// Plain stand-ins for services and devices that can't be had here: Unity Analytics (prints each event
// with its parameters, in order), AudioController (a sound device: prints the sound id) and
// Google2u's row interface. Written from the game's calls; not their makers' code.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Cloud.Analytics
{
    public static class UnityAnalytics
    {
        public static void StartSDK(string app_id)
        {
            Debug.Log("analytics: started " + app_id);
        }

        public static void CustomEvent(string event_name, IDictionary<string, object> data)
        {
            Debug.Log("analytics: " + event_name + " {" + string.Join(", ", data.Select(p => p.Key + ": " + (p.Value ?? "null"))) + "}");
        }

        public static void Transaction(string product_id, decimal amount, string currency, string receipt, string signature)
        {
            Debug.Log("analytics: transaction " + product_id + " " + amount + " " + currency + " receipt " + (receipt ?? "null") + " signature " + (signature ?? "null"));
        }
    }
}

public static class AudioController
{
    public static void Play(string audio_id)
    {
        UnityEngine.Debug.Log("sound: " + audio_id);
    }
}

namespace Google2u
{
    public interface IGoogle2uRow
    {
    }
}
