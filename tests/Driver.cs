using System;
using System.Reflection;
using Android.Gms.Ads;
using huntgame;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HuntGame.Tests
{
    // Joins Activity1 and HuntGame as Activity1.OnCreate does, runs frames one at a time as the
    // desktop loop does, and feeds touches and Back through the Android layer's stand-in.
    sealed class Driver : IDisposable
    {
        public readonly Activity1 Activity = new Activity1();
        public readonly huntgame.HuntGame Game;

        public Driver()
        {
            Microsoft.Xna.Framework.Game.Activity = Activity;
            Activity1._adView = new AdView(Activity);
            Game = new huntgame.HuntGame { IsFixedTimeStep = false };
            Frames(3);
        }

        public void Frames(int count)
        {
            var platform = typeof(Game).GetField("Platform", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Game);
            var pump = platform.GetType().GetMethod("SdlRunLoop", BindingFlags.Instance | BindingFlags.NonPublic);
            for (int i = 0; i < count; i++)
            {
                pump.Invoke(platform, null);
                Game.RunOneFrame();
            }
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

        public void Back()
        {
            AndroidInput.Back(true);
            Frames(1);
            AndroidInput.Back(false);
            Frames(1);
        }

        public T Get<T>(string name, object of = null)
        {
            of ??= Game;
            var type = of.GetType();
            var field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            return (T)field.GetValue(field.IsStatic ? null : of);
        }

        public void Set(string name, object value, object of = null)
        {
            of ??= Game;
            var field = of.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            field.SetValue(field.IsStatic ? null : of, value);
        }

        public Hunt Hunt => Get<Hunt>("Hunt");

        public void Dispose()
        {
            Game.Dispose();
        }
    }
}
