// Stand-in for Android.App (Activity and its attribute). Android creates the activity marked
// MainLauncher and drives its lifecycle; AndroidHost does that here.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Activity : Context
    {
        public WindowManager WindowManager { get; } = new WindowManager();

        public View ContentView { get; private set; }

        public bool IsDestroyed { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnDestroy()
        {
            IsDestroyed = true;
        }

        bool paused;

        // Called by the host as Android's activity thread would, printing each step. An activity
        // already paused is not paused again.
        internal void PerformCreate(Bundle savedInstanceState)
        {
            Step("create");
            OnCreate(savedInstanceState);
        }

        internal void PerformResume()
        {
            paused = false;
            Step("resume");
            OnResume();
        }

        internal void PerformPause()
        {
            if (paused)
                return;
            paused = true;
            Step("pause");
            OnPause();
        }

        internal void PerformDestroy()
        {
            Step("destroy");
            OnDestroy();
        }

        void Step(string name) => Console.WriteLine(GetType().Name + ": " + name);

        public virtual void SetContentView(View view)
        {
            ContentView = view;
        }

        public void RequestPermissions(string[] permissions, int requestCode)
        {
            var results = new Permission[permissions.Length];
            foreach (var permission in permissions)
                GrantedPermissions.Add(permission);
            OnRequestPermissionsResult(requestCode, permissions, results);
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        // The game has no separate UI thread here: the action runs on the caller's thread.
        public void RunOnUiThread(Action action)
        {
            action();
        }
    }
}
