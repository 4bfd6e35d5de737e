using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Content;
using Android.Gms.Ads;
using Android.Views;
using huntgame;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HuntGame.Tests
{
    // Records the intents the game starts (a browser or the store on a phone).
    class TestActivity : Activity1
    {
        public readonly List<string> Started = new List<string>();

        public override void StartActivity(Intent intent)
        {
            Started.Add(intent.Data.ToString());
        }
    }

    // Joins Activity1 and HuntGame as Activity1.OnCreate does, runs frames one at a time as the
    // desktop loop does (SDL's events, then a tick), and feeds touches and Back through the
    // Android layer's stand-in. The game passes its splash and shows the main menu.
    sealed class Driver : IDisposable
    {
        public readonly TestActivity Activity = new TestActivity();
        public readonly huntgame.HuntGame Game;
        readonly object platform;
        readonly MethodInfo pump;

        // Each game's SDL session loads and unloads EGL; Mesa's EGL crashes now and then when
        // loaded again in the same process, so the tests keep it loaded.
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void KeepEglLoaded()
        {
            System.Runtime.InteropServices.NativeLibrary.Load("libEGL.so.1");
        }

        public Driver()
        {
            Microsoft.Xna.Framework.Game.Activity = Activity;
            Activity1._adView = new AdView(Activity) { Visibility = ViewStates.Gone };
            Game = new huntgame.HuntGame { IsFixedTimeStep = false };
            platform = Get<object>("Platform");
            pump = platform.GetType().GetMethod("SdlRunLoop", BindingFlags.Instance | BindingFlags.NonPublic);
            Frames(3);
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                pump.Invoke(platform, null);
                Game.RunOneFrame();
            }
        }

        // Points the records file (under EXTERNAL_STORAGE) at a new empty folder.
        public static string UseNewStorage()
        {
            var storage = System.IO.Directory.CreateTempSubdirectory().FullName;
            System.Environment.SetEnvironmentVariable("EXTERNAL_STORAGE", storage);
            return storage;
        }

        // A tap at a point of the 960x540 design grid.
        public void Tap(float x, float y)
        {
            var at = new Vector2(huntgame.HuntGame.AbsoluteX(x), huntgame.HuntGame.AbsoluteY(y));
            AndroidInput.Touch(TouchLocationState.Pressed, at);
            Frames(1);
            AndroidInput.Touch(TouchLocationState.Released, at);
            Frames(2);
        }

        // New Game on the main menu, then Classic on the start menu.
        public void StartClassicRound()
        {
            Tap(440, 257);
            Tap(400, 270);
        }

        // The next frame's picture, read before it is shown.
        public Color[] NextFrame()
        {
            var buffer = new BackBuffer(Game);
            Game.Components.Add(buffer);
            Frames(1);
            Game.Components.Remove(buffer);
            return buffer.Pixels;
        }

        // The colour at a point of the 960x540 design grid in a frame's picture.
        public Color At(Color[] frame, float x, float y)
        {
            int width = Game.GraphicsDevice.PresentationParameters.BackBufferWidth;
            return frame[(int)huntgame.HuntGame.AbsoluteY(y) * width + (int)huntgame.HuntGame.AbsoluteX(x)];
        }

        sealed class BackBuffer : DrawableGameComponent
        {
            public Color[] Pixels;

            public BackBuffer(Game game) : base(game)
            {
            }

            public override void Draw(GameTime gameTime)
            {
                var parameters = GraphicsDevice.PresentationParameters;
                Pixels = new Color[parameters.BackBufferWidth * parameters.BackBufferHeight];
                GraphicsDevice.GetBackBufferData(Pixels);
            }
        }

        public void Back()
        {
            AndroidInput.Back(true);
            Frames(1);
            AndroidInput.Back(false);
            Frames(1);
        }

        static FieldInfo Field(ref object of, string name)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            for (var type = of.GetType(); ; type = type.BaseType)
            {
                var field = type.GetField(name, all);
                if (field != null)
                {
                    if (field.IsStatic)
                        of = null;
                    return field;
                }
            }
        }

        public T Get<T>(string name, object of = null)
        {
            of ??= Game;
            return (T)Field(ref of, name).GetValue(of);
        }

        public void Set(string name, object value, object of = null)
        {
            of ??= Game;
            Field(ref of, name).SetValue(of, value);
        }

        public Hunt Hunt => Get<Hunt>("Hunt");

        public Weapon Player => Get<Weapon>("Player");

        public bool Exited => Get<bool>("_shouldExit") || Get<int>("_isExiting", platform) > 0;

        // A round's banner thread shows whatever banner is current 5 or 10 s after the round starts.
        static DateTime lastEnded;

        public static void WaitOutBanners()
        {
            var left = lastEnded.AddSeconds(10.5) - DateTime.Now;
            if (left > TimeSpan.Zero)
                System.Threading.Thread.Sleep(left);
        }

        public void Dispose()
        {
            Game.Dispose();
            lastEnded = DateTime.Now;
        }
    }
}
