// Stand-ins for the ad services (Google Play Services ads and Appodeal). No ad network is
// reached: they keep the state the game sets and print a line when an ad would be seen.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;

namespace Android.Gms.Ads
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);

        public readonly int Width;
        public readonly int Height;

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdView : View
    {
        ViewStates visibility;

        public string AdUnitId { get; set; }
        public AdSize AdSize { get; set; }
        public AdRequest Request { get; private set; }
        public bool IsPaused { get; private set; }
        public bool IsDestroyed { get; private set; }

        public AdView(Context context) : base(context)
        {
        }

        public override ViewStates Visibility
        {
            get => visibility;
            set
            {
                if (value == ViewStates.Visible && visibility != ViewStates.Visible && Request != null && !IsDestroyed)
                    Console.WriteLine("AdView: banner " + AdUnitId + " shown");
                visibility = value;
            }
        }

        /// <summary>
        /// Only stores the request: the real AdView fetches an ad from the network, which never
        /// happens here, so a banner counts as shown once it has a request and is made visible.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            Request = request;
        }

        public void Pause()
        {
            IsPaused = true;
        }

        public void Resume()
        {
            IsPaused = false;
        }

        public void Destroy()
        {
            IsDestroyed = true;
        }
    }
}

namespace Com.Appodeal.Ads
{
    public static class Appodeal
    {
        static readonly object sync = new object();
        static readonly HashSet<int> loaded = new HashSet<int>();
        static readonly Dictionary<int, bool> autoCache = new Dictionary<int, bool>();

        public static bool IsInitialized { get; private set; }
        public static bool Testing { get; private set; }
        public static int ShownCount { get; private set; }

        /// <summary>
        /// Ignores the activity and the app key and only marks the SDK as started, whereas
        /// Appodeal's SDK uses the key to start its ad networks.
        /// </summary>
        public static void Initialize(Activity activity, string appKey)
        {
            IsInitialized = true;
        }

        public static void SetAutoCache(int adTypes, bool autoCacheEnabled)
        {
            lock (sync)
                autoCache[adTypes] = autoCacheEnabled;
        }

        public static void SetTesting(bool testing)
        {
            Testing = testing;
        }

        public static void Cache(Activity activity, int adTypes)
        {
            lock (sync)
                if (IsInitialized)
                    loaded.Add(adTypes);
        }

        public static bool IsLoaded(int adTypes)
        {
            lock (sync)
                return loaded.Contains(adTypes);
        }

        public static bool Show(Activity activity, int adTypes)
        {
            lock (sync)
            {
                if (!loaded.Remove(adTypes))
                    return false;
                ShownCount++;
            }
            Console.WriteLine("Appodeal: ad " + adTypes + " shown");
            return true;
        }
    }
}
