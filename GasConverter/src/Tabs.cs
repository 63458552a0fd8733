/*
 * Builds the app's tab bar: a Products tab always and an Info tab on every target except the web
 * app, each with its icon taken from ImageManager.
 */
using System.Collections.Generic;
using iFactr.Core.Layers;
using iFactr.Core;
using iFactr.UI;

namespace GasConverter
{
    public class Tabs:NavigationTabs
    {
        public Tabs() : base()
        {
            
        }

        public override void Load(Dictionary<string, string> parameters)
        {
            // Uses the app-wide layout held by App.
            Layout = App.Layout;

            this.TabItems.Add(new Tab("Products", "Products", ImageManager.GetImageLocation("ProductsTab")));
			if (iApp.Factory.Target != MobileTarget.WebApp) {
				this.TabItems.Add(new Tab("Info", "AboutTab", ImageManager.GetImageLocation("AboutTab")));
			}
        }
    }
}
