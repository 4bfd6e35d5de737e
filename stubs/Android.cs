// Stand-in for the parts of Xamarin.Android (Android.* namespaces) that the game calls. No Android
// runtime exists on the desktop: these classes keep the state the game sets and answer from the
// machine the game runs on (its screen, its culture, its home or EXTERNAL_STORAGE folder).
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessNetworkState = "android.permission.ACCESS_NETWORK_STATE";
            public const string Internet = "android.permission.INTERNET";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        // Xamarin renumbers the ids of library resources here; this program has no libraries, so
        // the ids in Resource.Designer.cs stand as they are.
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Content
{
    using Android.Content.PM;
    using Android.Content.Res;

    public class Context
    {
        // Permissions this app holds; granted when asked for, as a user tapping Allow would.
        internal readonly HashSet<string> GrantedPermissions = new HashSet<string>();

        public Resources Resources { get; } = new Resources();

        public Permission CheckSelfPermission(string permission)
        {
            return GrantedPermissions.Contains(permission) ? Permission.Granted : Permission.Denied;
        }

        // Stands in for opening a browser or the store: the intent is printed.
        public virtual void StartActivity(Intent intent)
        {
            Console.WriteLine("StartActivity: " + intent.Action + " " + intent.Data);
        }
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";

        public string Action { get; }

        public Android.Net.Uri Data { get; }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    public enum LaunchMode
    {
        Multiple,
        SingleTop,
        SingleTask,
        SingleInstance
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1
    }

    [Flags]
    public enum ConfigChanges
    {
        Keyboard = 0x10,
        KeyboardHidden = 0x20,
        Orientation = 0x80
    }
}

namespace Android.Content.Res
{
    using Android.Util;

    public class Configuration
    {
        public Java.Util.Locale Locale;
    }

    public class Resources
    {
        public Configuration Configuration { get; private set; } = new Configuration();

        public DisplayMetrics DisplayMetrics
        {
            get
            {
                var metrics = new DisplayMetrics();
                Android.Views.Display.Fill(metrics);
                return metrics;
            }
        }

        public void UpdateConfiguration(Configuration config, DisplayMetrics metrics)
        {
            Configuration = config;
        }
    }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
        public int WidthPixels;
        public int HeightPixels;
    }
}

namespace Android.Net
{
    public class Uri
    {
        readonly string text;

        Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return text;
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }

    public enum BuildVersionCodes
    {
        M = 23
    }

    public static class Build
    {
        public static class VERSION
        {
            // The device reports Android 6.0, the first level with runtime permissions.
            public static BuildVersionCodes SdkInt => BuildVersionCodes.M;
        }
    }

    public static class Environment
    {
        // Android sets EXTERNAL_STORAGE too; elsewhere the user's home folder stands in.
        public static Java.IO.File ExternalStorageDirectory =>
            new Java.IO.File(System.Environment.GetEnvironmentVariable("EXTERNAL_STORAGE") is string dir && dir.Length > 0
                ? dir : System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile));
    }
}

namespace Android.Views
{
    using Android.Content;
    using Android.Util;

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    [Flags]
    public enum GravityFlags
    {
        Top = 0x30,
        Center = 0x11
    }

    public class Display
    {
        // The metrics of the screen the game is on.
        internal static void Fill(DisplayMetrics metrics)
        {
            var mode = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode;
            metrics.WidthPixels = mode.Width;
            metrics.HeightPixels = mode.Height;
        }

        public void GetMetrics(DisplayMetrics outMetrics)
        {
            Fill(outMetrics);
        }
    }

    public class WindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
    }

    public class View
    {
        public Context Context { get; }

        public virtual ViewStates Visibility { get; set; }

        public View(Context context)
        {
            Context = context;
        }

        public void RequestLayout()
        {
        }
    }

    public class ViewGroup : View
    {
        public readonly List<View> Children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public void AddView(View child)
        {
            Children.Add(child);
        }
    }
}

namespace Android.Widget
{
    using Android.Content;
    using Android.Views;

    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1
    }

    public class FrameLayout : ViewGroup
    {
        public Microsoft.Xna.Framework.GameWindow GameView { get; private set; }

        public FrameLayout(Context context) : base(context)
        {
        }

        // On Android the game's window is a view; here it is the desktop window, and taking it is
        // where MonoGame's Android layer starts feeding the game its touches and Back key.
        public void AddView(Microsoft.Xna.Framework.GameWindow gameView)
        {
            GameView = gameView;
            Microsoft.Xna.Framework.AndroidInput.Attach();
        }
    }

    public class LinearLayout : ViewGroup
    {
        public Orientation Orientation { get; set; }

        public GravityFlags Gravity { get; private set; }

        public LinearLayout(Context context) : base(context)
        {
        }

        public void SetGravity(GravityFlags gravity)
        {
            Gravity = gravity;
        }
    }
}

namespace Android.Support.V4.Content
{
    using Android.Content;
    using Android.Content.PM;

    public static class ContextCompat
    {
        public static Permission CheckSelfPermission(Context context, string permission)
        {
            return context.CheckSelfPermission(permission);
        }
    }
}
