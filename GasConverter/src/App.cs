/*
 * Configures the app at startup (phone form factor, header color), maps URL patterns to layer
 * instances, then opens Tabs. Braced segments in a pattern reach the layer's Load as parameters
 * under that name, so the Result route yields the keys Product, ConvertFrom, ConvertTo and
 * EnteredValue.
 */
using iFactr.Core;
using iFactr.Core.Layers;
using iFactr.Core.Styles;
using iFactr.UI;

namespace GasConverter
{
    public class App : iApp
    {
        public override void OnAppLoad()
        {
            Title = "Gas Converter";
            FormFactor = FormFactor.Phone;
            Style.HeaderColor = new Style.Color(0, 154, 73);

            NavigationMap.Add("Tabs", new Tabs());
            NavigationMap.Add("Products", new Products());
            // Defaults, UOM, OtherUOM and LngUOM are each mapped with and without a trailing
            // segment, so one layer type serves both the plain screen and its action form; each
            // pattern gets its own instance.
            NavigationMap.Add("Defaults/{Product}", new Defaults());
            NavigationMap.Add("Defaults/{Product}/{Action}", new Defaults());
            NavigationMap.Add("UOM/{Product}", new UOM());
            NavigationMap.Add("UOM/{Product}/{Action}", new UOM());
            NavigationMap.Add("OtherUOM/{Product}", new OtherUOM());
            NavigationMap.Add("OtherUOM/{Product}/{Validate}", new OtherUOM());
            NavigationMap.Add("LngUOM", new LngUOM());
            NavigationMap.Add("LngUOMValidate/{Validate}", new LngUOM());
            NavigationMap.Add("Result/{Product}/{ConvertFrom}/{ConvertTo}/{EnteredValue}", new Result());

            NavigationMap.Add("AboutTab", new AboutTab());
            NavigationMap.Add("AboutTab/About", new About());
            NavigationMap.Add("AboutTab/SC", new StandardConditions());
            NavigationMap.Add("AboutTab/Disclaimer", new Disclaimer());
            NavigationMap.Add("AboutTab/CAP", new ContactEvriRia());
            NavigationMap.Add("CustomEmail/{EmailAddress}/{CCEmailAddress}/{Subject}/{Body}", new CustomEmail());

            NavigateOnLoad = "Tabs";
        }

        public static LayerLayout Layout
        {
            get
            {
                // The first read stores EdgetoEdge in the session, so the getter always returns a
                // value held in Session.
                if (!Session.ContainsKey("Layout"))
                    Session["Layout"] = LayerLayout.EdgetoEdge;
                return (LayerLayout)Session["Layout"];
            }
            set
            {
                Session["Layout"] = value;
            }
        }
    }
}
