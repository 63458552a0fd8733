using Android.App;
using Android.OS;
using iFactr.Core;
using iFactr.Core.Controls;
using iFactr.Core.Targets;

namespace iFactr.Droid
{
	/// <summary>
	/// The activity that runs the app: it loads the app, shows its first layer and goes back
	/// through the history.
	/// </summary>
	public class iFactrActivity : Activity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			// Each launch starts with an empty history.
			DroidFactory.Instance.History.Clear();
			TargetFactory.TheApp.OnAppLoad();
			iApp.Navigate(new Link(TargetFactory.TheApp.NavigateOnLoad));
		}

		public override void OnBackPressed()
		{
			if (!DroidFactory.Instance.GoBack())
				base.OnBackPressed();
		}
	}
}
