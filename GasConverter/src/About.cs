/*
 * Shows one static text panel describing which gases and LNG flow rates the converter handles. The
 * layer ignores its parameters and builds the same content on every load.
 */
using System.Collections.Generic;
using iFactr.Core;
using iFactr.Core.Layers;

namespace GasConverter
{
    public class About : Layer
    {
        public override void Load(Dictionary<string, string> parameters)
        {
            Title = "About";

            iPanel gasconverterpanel = new iPanel();
            gasconverterpanel.Text = "This app converts weight and volume measures for nitrogen, oxygen, argon, hydrogen, helium, and carbon dioxide, as well as liquefied natural gas (LNG).  When converting between liquid and gaseous units, the converter accounts for the unique properties of each gas, particularly molecular weight and density. For LNG, it converts flow rates, including Diesel Gallon Equivalent (DGE), and allows the user to specify the values for molecular weight, heating value, density, onstream days per year, and DGE Btu/gal. Default values are for pure methane.";
            gasconverterpanel.FullSize = true;
            // App registers this layer under the AboutTab/About route, which is the link of the
            // first item in the about menu.
            Items.Add(gasconverterpanel);
        }
    }
}
