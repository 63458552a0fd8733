/*
 * Starts the app on Android: the activity registers itself with DroidFactory, creates the shared
 * App, and gives it white text on black with a green header before base startup runs.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Graphics;
using iFactr.Droid;
using iFactr.Core.Targets;
using iFactr.Core.Styles;

using Style = iFactr.Core.Styles.Style;

namespace GasConverter.Android
{
	/// <summary>
	/// Listing orientation and keyboard changes means Android does not recreate the activity for
	/// them, and SingleTop reuses the top instance for new intents, including search.
	/// </summary>
	[Activity(MainLauncher = true, Theme = "@style/ApplicationTheme", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden, LaunchMode = LaunchMode.SingleTop, WindowSoftInputMode = SoftInput.AdjustPan)]
	[IntentFilter(new string[] { "android.intent.action.SEARCH" }, Categories = new string[] { "android.intent.category.DEFAULT" })]
	[MetaData("android.app.searchable", Resource = "@xml/searchable")]
	public class MainDroidActivity : iFactrActivity
	{
        protected override void OnCreate(Bundle bundle)
        {
            DroidFactory.Instance.MainActivity = this;
            TargetFactory.TheApp = new App();

            TargetFactory.TheApp.Style.LayerItemBackgroundColor = Style.Color.Black;
            TargetFactory.TheApp.Style.LayerBackgroundColor = Style.Color.Black;
            TargetFactory.TheApp.Style.TextColor = Style.Color.White;
            TargetFactory.TheApp.Style.SubTextColor = Style.Color.White;
            TargetFactory.TheApp.Style.SecondarySubTextColor = Style.Color.White;
            TargetFactory.TheApp.Style.HeaderColor = new Style.Color(0x00, 0x9A, 0x49);
            // Runs last, so the factory link, App and style are already set when base startup
            // begins.
            base.OnCreate(bundle);
        }
	}
}
