// Stand-in for the Android system that launches the app: finds the activity marked
// [Activity(MainLauncher = true)], creates it and drives its lifecycle. On Android OnCreate
// returns and the game runs on; on the desktop Game.Run blocks, so OnPause (unless already paused)
// and OnDestroy follow when the game has exited, as when an activity finishes. Meanwhile the game
// window's focus resumes and pauses the activity (see AndroidInput.Attach).
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.OS;

namespace Android
{
    public static class AndroidHost
    {
        public static void Main()
        {
            var launcher = Assembly.GetExecutingAssembly().GetTypes()
                .Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var activity = (Activity)Activator.CreateInstance(launcher);
            activity.PerformCreate(new Bundle());
            activity.PerformPause();
            activity.PerformDestroy();
        }
    }
}
