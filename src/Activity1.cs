/*
 * Starts a MonoGame (XNA) game on Android and lays a banner ad over it. OnCreate registers the
 * activity with the framework, asks for runtime permissions on Android 6 and later, and builds the
 * game. It then stacks the game's view under a top-centred row holding the ad view, loads an ad
 * into that view while keeping it hidden, and starts the game loop. The pause, resume and destroy
 * overrides pass those lifecycle events on to the ad view, which sits in a public static field.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Android.Views;
using Microsoft.Xna.Framework.Input.Touch;
using Android.Gms.Ads;
using Android;
using Android.Support.V4.Content;
using Manifest = Android.Manifest;

namespace huntgame
{
    /// <summary>
    /// Because keyboard and orientation changes are listed in ConfigurationChanges, Android hands
    /// them to the running activity instead of recreating it, so the game and the ad view are not
    /// rebuilt.
    /// </summary>
    [Activity(Label = "@string/ApplicationName"
        , MainLauncher = true
        , Icon = "@drawable/icon"
        , Theme = "@style/Theme.Splash"
        , AlwaysRetainTaskState = true
        , LaunchMode = LaunchMode.SingleInstance
        , ScreenOrientation = ScreenOrientation.Landscape
        , ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Orientation)]
    public class Activity1 : Microsoft.Xna.Framework.AndroidGameActivity
    {
        const string AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
        public static AdView _adView;
        Game _game;
        FrameLayout frameLayout;

        private static String[] PERMISSIONS_GROUP = {
        Manifest.Permission.Internet,
        Manifest.Permission.AccessNetworkState,
        Manifest.Permission.WriteExternalStorage,
        Manifest.Permission.AccessCoarseLocation
    };
        /// <summary>
        /// This request code goes out with the permission request and comes back to
        /// OnRequestPermissionsResult along with the grant results.
        /// </summary>
        private static readonly int REQUEST_PERMISSION = 1;

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
           
        }
        

        void RequestPermissions()
        {
            
                // Runtime grants exist only from API 23 onward; on older versions these
                // permissions are granted at install.
                if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.M)
                {
                    bool internetAccept = ContextCompat.CheckSelfPermission(this, Manifest.Permission.Internet) == Android.Content.PM.Permission.Granted;
                    bool networkStateAccept = ContextCompat.CheckSelfPermission(this, Manifest.Permission.AccessNetworkState) == Android.Content.PM.Permission.Granted;
                    bool writeExternalStorageAccept = ContextCompat.CheckSelfPermission(this, Manifest.Permission.WriteExternalStorage) == Android.Content.PM.Permission.Granted;
                    bool coarseLocationAccept = ContextCompat.CheckSelfPermission(this, Manifest.Permission.AccessCoarseLocation) == Android.Content.PM.Permission.Granted;
                    // The whole group of four is requested if any one of them is missing; the
                    // single & on bools gives the same result as && but evaluates every operand.
                    if (!internetAccept || !(networkStateAccept & writeExternalStorageAccept & coarseLocationAccept))
                    {
                        // The request shows the system dialog asynchronously and returns at once,
                        // so the re-checks below can still see the state from before the user
                        // answers.
                        this.RequestPermissions(PERMISSIONS_GROUP, REQUEST_PERMISSION);
                    }
                    internetAccept = ContextCompat.CheckSelfPermission(this, Manifest.Permission.Internet) == Android.Content.PM.Permission.Granted;
                    networkStateAccept = ContextCompat.CheckSelfPermission(this, Manifest.Permission.AccessNetworkState) == Android.Content.PM.Permission.Granted;
                    writeExternalStorageAccept = ContextCompat.CheckSelfPermission(this, Manifest.Permission.WriteExternalStorage) == Android.Content.PM.Permission.Granted;
                    coarseLocationAccept = ContextCompat.CheckSelfPermission(this, Manifest.Permission.AccessCoarseLocation) == Android.Content.PM.Permission.Granted;
                }
            
        }

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            // This is set before the game is created, since the framework finds its hosting
            // activity through this static.
            Microsoft.Xna.Framework.Game.Activity = this;
            RequestPermissions();

            _game = new HuntGame();

            frameLayout = new FrameLayout(this);
            LinearLayout linearLayout = new LinearLayout(this);
            linearLayout.Orientation = Orientation.Horizontal;
            linearLayout.SetGravity(GravityFlags.Center | GravityFlags.Top);
            // In a FrameLayout, children added later are drawn on top, so the game view goes in
            // first and the ad row overlays it.
            frameLayout.AddView(_game.Window);
            _adView = new AdView(this);
            _adView.AdUnitId = AD_UNIT_ID;
            _adView.AdSize = AdSize.Banner;
            linearLayout.AddView(_adView);
            frameLayout.AddView(linearLayout);
            SetContentView(frameLayout);


            // Any exception from building or loading the ad request is swallowed, so an ad failure
            // does not stop _game.Run below.
            try
            {
                AdRequest adRequest = new AdRequest.Builder().Build();
                _adView.LoadAd(adRequest);
                // The ad still loads, but with Gone the view takes no space and receives no
                // touches until its Visibility is changed.
                _adView.Visibility = ViewStates.Gone;
            }
            catch(Exception)
            { }
            // Run comes after SetContentView, so the game's window is already part of the
            // displayed layout.
            _game.Run();
        }

        protected override void OnPause()
        {
            base.OnPause();
            // The ad view is paused while the activity is out of the foreground and resumed with
            // it.
            _adView.Pause();
        }

        protected override void OnResume()
        {
            base.OnResume();
            _adView.Resume();
        }

        protected override void OnDestroy() 
        {
            // The ad view is released before the base class tears down the activity.
            _adView.Destroy();
            
            base.OnDestroy();
        }
    }
}
