/*
 * Builds the about section's menu: four items whose links are AboutTab routes that App maps to the
 * description, conditions, contact and disclaimer layers, each with an icon looked up by name
 * through ImageManager.
 */
using System.Collections.Generic;
using iFactr.Core;
using iFactr.Core.Controls;
using iFactr.Core.Layers;

namespace GasConverter
{
    public class AboutTab : Layer
    {
        public override void Load(Dictionary<string, string> parameters)
        {
            Title = "About EvriRia";

            iMenu aboutmenu = new iMenu();
            // The first argument is the navigation link and the second the visible text; a tap
            // resolves only if the link matches a pattern in App's NavigationMap.
            aboutmenu.Items.Add(new iItem("AboutTab/About", "Gas Converter") { Icon = new Icon { Location = ImageManager.GetImageLocation("About") } });
            aboutmenu.Items.Add(new iItem("AboutTab/SC", "Conditions") { Icon = new Icon { Location = ImageManager.GetImageLocation("Conditions") } });
            aboutmenu.Items.Add(new iItem("AboutTab/CAP", "Contact Us") { Icon = new Icon { Location = ImageManager.GetImageLocation("ContactUs") } });
            aboutmenu.Items.Add(new iItem("AboutTab/Disclaimer", "Disclaimer") { Icon = new Icon { Location = ImageManager.GetImageLocation("Disclaimer") } });
            Items.Add(aboutmenu);
        }
    }
}
