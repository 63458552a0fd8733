using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using iFactr.Core;
using iFactr.Core.Layers;
using iFactr.Core.Targets;

namespace iFactr.Droid
{
	/// <summary>
	/// Shows layers in the main activity: a tab bar that stays on screen, and under it the
	/// screen on top of the history.
	/// </summary>
	public class DroidFactory : TargetFactory
	{
		private FrameLayout screenHolder;

		public static DroidFactory Instance { get; } = new DroidFactory();

		public Activity MainActivity { get; set; }

		/// <summary>
		/// Set while a navigation is in progress; cleared once the next screen is shown.
		/// </summary>
		public bool IsBusy { get; set; }

		/// <summary>
		/// Empties the history before the next screen is shown; reset once it is.
		/// </summary>
		public bool ClearHistory { get; set; }

		/// <summary>
		/// The screens shown, the current one on top.
		/// </summary>
		public Stack<(iLayer Layer, View View)> History { get; } = new Stack<(iLayer Layer, View View)>();

		public override MobilePlatform Platform => MobilePlatform.Android;

		public override MobileTarget Target => MobileTarget.Android;

		public override void OutputLayer(iLayer layer)
		{
			if (layer is NavigationTabs tabs)
			{
				var tabBar = new LinearLayout(MainActivity);
				foreach (var tab in tabs.TabItems)
				{
					var button = new Button(MainActivity) { Text = tab.Title };
					button.Click += (sender, e) => iApp.Navigate(new Core.Controls.Link(tab.Address));
					tabBar.AddView(button);
				}
				var content = new LinearLayout(MainActivity);
				content.AddView(tabBar);
				content.AddView(screenHolder = new FrameLayout(MainActivity));
				MainActivity.SetContentView(content);
				iApp.Navigate(new Core.Controls.Link(tabs.TabItems[0].Address));
				return;
			}

			if (ClearHistory)
			{
				History.Clear();
				ClearHistory = false;
			}
			History.Push((layer, layer.GetControl(MainActivity)));
			Show();
			IsBusy = false;
		}

		/// <summary>
		/// Shows the previous screen of the history; false when there is none.
		/// </summary>
		public bool GoBack()
		{
			if (History.Count < 2)
				return false;
			History.Pop();
			Show();
			return true;
		}

		private void Show()
		{
			MainActivity.Title = History.Peek().Layer.Title;
			screenHolder.RemoveAllViews();
			screenHolder.AddView(History.Peek().View);
		}
	}
}
