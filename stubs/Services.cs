// Stand-ins for the services the game calls: Unity Ads, Firebase Analytics, the Spine runtime and
// the billing service. None of them reaches a server; each prints what it is asked to do.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    // Every ad shown reports Result (Finished unless a test sets another) at once.
    public static class Advertisement
    {
        static bool initialized;
        public static ShowResult Result = ShowResult.Finished;

        public static void Initialize (string gameId)
        {
            initialized = true;
            Console.WriteLine ("[ad] initialize " + gameId);
        }

        public static bool IsReady () => initialized;

        public static void Show (string placementId, ShowOptions options = null)
        {
            Console.WriteLine ("[ad] show " + placementId + ": " + Result);
            options?.resultCallback?.Invoke (Result);
        }

        internal static void Reset ()
        {
            initialized = false;
            Result = ShowResult.Finished;
        }
    }
}

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent (string name) => Console.WriteLine ("[analytics] " + name);
    }
}

namespace Spine
{
    public class SlotData
    {
        public string attachmentName;
    }

    public class SkeletonData
    {
        readonly Dictionary<string, SlotData> slots = new Dictionary<string, SlotData> ();

        public SlotData FindSlot (string slotName)
        {
            if (!slots.TryGetValue (slotName, out SlotData slot)) slots[slotName] = slot = new SlotData ();
            return slot;
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonDataAsset : UnityEngine.Object
    {
        readonly SkeletonData data = new SkeletonData ();
        public SkeletonData GetSkeletonData (bool quiet) => data;
    }

    public class SkeletonAnimator : UnityEngine.MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset = new SkeletonDataAsset ();
        public void Initialize (bool overwrite) { }
    }
}

namespace Billing
{
    // The store answers every purchase unpaid; only the tests may set it to paid.
    public static class Store
    {
        internal static bool Paid;

        public static bool Purchase (string productId)
        {
            Console.WriteLine ("[purchase] " + productId + ": " + (Paid ? "paid" : "declined"));
            return Paid;
        }
    }
}
