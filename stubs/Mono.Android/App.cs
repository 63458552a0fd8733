// Stand-in for the Android platform (Mono.Android): activities, their attributes and alert
// dialogs, with only the members that this project calls. An activity keeps its title, its
// content view and the intents it started, for the device program to show.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public class Activity : Context
    {
        public string Title { get; set; }
        public View ContentView { get; private set; }
        public List<Intent> StartedIntents { get; } = new List<Intent>();
        public bool IsFinishing { get; private set; }

        public void SetContentView(View view)
        {
            ContentView = view;
        }

        public void StartActivity(Intent intent)
        {
            StartedIntents.Add(intent);
        }

        /// <summary>
        /// What the platform calls to create the activity.
        /// </summary>
        public void PerformCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public void Finish()
        {
            IsFinishing = true;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
        public string[] Categories { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class MetaDataAttribute : Attribute
    {
        public MetaDataAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public string Resource { get; set; }
    }

    /// <summary>
    /// A dialog; the one shown last, until it is dismissed, is Showing.
    /// </summary>
    public class AlertDialog
    {
        public static AlertDialog Showing { get; private set; }

        public string Title { get; private set; }
        public string Message { get; private set; }
        public string PositiveButtonText { get; private set; }
        private EventHandler positiveHandler;

        /// <summary>
        /// Taps the positive button: dismisses the dialog and runs its handler.
        /// </summary>
        public void ClickPositive()
        {
            Showing = null;
            positiveHandler(this, EventArgs.Empty);
        }

        public class Builder
        {
            private readonly AlertDialog dialog = new AlertDialog();

            public Builder(Context context)
            {
            }

            public Builder SetTitle(string title)
            {
                dialog.Title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                dialog.Message = message;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler handler)
            {
                dialog.PositiveButtonText = text;
                dialog.positiveHandler = handler;
                return this;
            }

            public AlertDialog Show()
            {
                Showing = dialog;
                return dialog;
            }
        }
    }
}
