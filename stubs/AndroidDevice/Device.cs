// The device: a stand-in for an Android phone. It starts an app's launcher activity as Android
// does, shows its screen as text and passes the user's taps, typing and picks to it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Dialog;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

namespace AndroidDevice
{
    /// <summary>
    /// Runs an app without Android: it creates the launcher activity by reflection and calls its
    /// create step with a null bundle. It then turns each text command into a call on what the
    /// activity shows, finding rows and tab buttons by their caption instead of by screen position.
    /// Screen walks the content view's tree depth first and prints the title, every Button as a
    /// tab, the first list's sections and rows, the showing dialog, and only the intents started
    /// since the previous call, which intentsShown counts.
    /// </summary>
    public class Device
    {
        private int intentsShown;

        /// <summary>
        /// Creates and starts the activity of the app that says MainLauncher = true.
        /// </summary>
        public Device(Assembly app)
        {
            Activity = (Activity)System.Activator.CreateInstance(Launcher(app));
            Activity.PerformCreate(null);
        }

        /// <summary>
        /// The app's activity whose attribute says MainLauncher = true, or null.
        /// </summary>
        public static Type Launcher(Assembly app)
        {
            return app.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
        }

        public Activity Activity { get; }

        /// <summary>
        /// Applies one command (tap TEXT, type CAPTION=VALUE, pick CAPTION=OPTION, back) and
        /// returns what it says, then the screen.
        /// </summary>
        public string Run(string command)
        {
            var verb = command.Split(' ')[0];
            var argument = command.Substring(verb.Length).Trim();
            var pair = argument.Split('=', 2);
            string said;
            try
            {
                said = verb == "tap" ? Tap(argument)
                    : verb == "back" ? Back()
                    : pair.Length < 2 && (verb == "type" || verb == "pick") ? "Write " + verb + " CAPTION=VALUE."
                    : verb == "type" ? Type(pair[0], pair[1])
                    : verb == "pick" ? Pick(pair[0], pair[1])
                    : "Unknown command: " + command + ". The commands are tap, type, pick and back.";
            }
            catch (Exception e)
            {
                said = "The app failed: " + e.Message;
            }
            return (said == null ? string.Empty : said + "\n") + (Activity.IsFinishing ? string.Empty : Screen());
        }

        public string Tap(string text)
        {
            var dialog = AlertDialog.Showing;
            if (dialog != null && dialog.PositiveButtonText == text)
            {
                dialog.ClickPositive();
                return null;
            }
            var element = Elements().FirstOrDefault(e => e.Caption == text);
            var tab = Views(Activity.ContentView).OfType<Button>().FirstOrDefault(b => b.Text == text);
            if (element == null && tab == null)
                return "\"" + text + "\" is not on the screen.";
            return (element != null ? element.PerformClick() : tab.PerformClick()) ? null : "\"" + text + "\" cannot be tapped.";
        }

        public string Type(string caption, string value)
        {
            var entry = Elements().OfType<EntryElement>().FirstOrDefault(e => e.Caption == caption);
            if (entry == null)
                return "No entry \"" + caption + "\" is on the screen.";
            entry.Value = value;
            return null;
        }

        public string Pick(string caption, string option)
        {
            var select = Elements().OfType<SelectElement>().FirstOrDefault(e => e.Caption == caption);
            if (select == null)
                return "No select list \"" + caption + "\" is on the screen.";
            if (!select.Options.Contains(option))
                return "\"" + caption + "\" has no option \"" + option + "\".";
            select.Selected = select.Options.IndexOf(option);
            return null;
        }

        public string Back()
        {
            Activity.OnBackPressed();
            return Activity.IsFinishing ? "The app has closed." : null;
        }

        /// <summary>
        /// The activity's title, tab bar, list and dialog, and the intents started since the
        /// last time.
        /// </summary>
        public string Screen()
        {
            var screen = new StringBuilder("== " + Activity.Title + " ==\n");
            screen.AppendLine("Tabs: " + string.Join(" | ", Views(Activity.ContentView).OfType<Button>().Select(b => b.Text)));
            var list = List();
            if (list != null)
            {
                if (list.Background is ColorDrawable background)
                    screen.AppendLine("Background: " + background.Color);
                foreach (var section in list.Root)
                {
                    if (!string.IsNullOrEmpty(section.Caption))
                        screen.AppendLine("[" + section.Caption + "]");
                    foreach (var element in section)
                        screen.AppendLine("  " + Describe(element));
                }
            }
            var dialog = AlertDialog.Showing;
            if (dialog != null)
                screen.AppendLine("Dialog: " + dialog.Title + ": " + dialog.Message + " <" + dialog.PositiveButtonText + ">");
            foreach (var intent in Activity.StartedIntents.Skip(intentsShown))
                screen.AppendLine("Started: " + intent.Action + " " + intent.Data);
            intentsShown = Activity.StartedIntents.Count;
            return screen.ToString();
        }

        private static string Describe(Element element)
        {
            if (element is ButtonElement)
                return "<" + element.Caption + ">";
            var text = element.Caption;
            if (element is EntryElement)
                text += " [" + element.Summary() + "]";
            else if (element.Summary() != null)
                text += ": " + element.Summary();
            if (element is SelectElement select)
                text += " {" + string.Join(" | ", select.Options) + "}";
            if (element is StringElement row && !string.IsNullOrEmpty(row.ImageUri))
                text += " (" + row.ImageUri + ")";
            return text;
        }

        private DialogListView List()
        {
            return Views(Activity.ContentView).OfType<DialogListView>().FirstOrDefault();
        }

        private IEnumerable<Element> Elements()
        {
            var list = List();
            return list == null ? Enumerable.Empty<Element>() : list.Root.SelectMany(section => section);
        }

        private static IEnumerable<View> Views(View view)
        {
            if (view == null)
                yield break;
            yield return view;
            if (view is ViewGroup group)
                for (int i = 0; i < group.ChildCount; i++)
                    foreach (var child in Views(group.GetChildAt(i)))
                        yield return child;
        }
    }
}
