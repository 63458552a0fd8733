/*
 * Renders the unit converter for one product and, on a Convert, computes the result in the same
 * request. Load reads the optional Action segment (Validate, Reset or Clear), checks the entered
 * value, chooses the LNG or general unit list and passes unit indexes and the value to utilities.
 * For LNG, an LNGDefaults object kept in the session feeds GetResultLNG; on phones it is edited
 * and checked on this screen and settled before the result is computed, while other targets link
 * to a separate Defaults layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iFactr.Core;
using iFactr.Core.Controls;
using iFactr.Core.Forms;
using iFactr.Core.Layers;

namespace GasConverter
{
    public class UOM : Layer
    {
        /// <summary>
        /// Keys run from "0" in listed order; the parsed key is both the SelectedIndex of the list
        /// and the unit code passed to utilities, so entries must stay consecutive and in this
        /// order.
        /// </summary>
        Dictionary<string, string> otherUOMs;
        Dictionary<string, string> lngUOMs; 

        public UOM()
        {
            otherUOMs = new Dictionary<string, string> { 
                { "0", "lb (pounds, US)" },
                { "1", "kg" },
                { "2", "Ton (short, US)" },
                { "3", "Ton (metric)" },
                { "4", "Liter (liquid)" },
                { "5", "Gallon (liquid, US)" },
                { "6", "SCF (gas, Standard foot3)" },
                { "7", "MM SCF (million standard ft3)" },
                { "8", "m3 (gas, Standard meter3)" },
                { "9", "Nm3 (gas, Normal meter3)" }
            };

            // The LNG list follows the same rule as otherUOMs: keys "0" to "14" in listed order,
            // each doubling as list position and unit code for GetResultLNG.
            lngUOMs = new Dictionary<string, string> { 
                { "0", "Diesel Gal Equiv/day (US)" },
                { "1", "Diesel Gal Equiv/hr (US)" },
                { "2", "Diesel Gal Equiv/year (US)" },
                { "3", "Gallon/day (liquid, US)" },
                { "4", "Gallon/hr (liquid, US)" },
                { "5", "Gallon/year (liquid, US)" },
                { "6", "Liters/day (liquid)" },
                { "7", "Liters/hr (liquid)" },
                { "8", "Liters/year (liquid)" },
                { "9", "MM SCFD (million std ft3/day)" },
                { "10", "Metric ton/day" },
                { "11", "Metric ton/hr" },
                { "12", "Metric ton/year" },
                { "13", "Normal m3/day (gas)" },
                { "14", "Normal m3/hr (gas)" }
            };
        }

        /// <summary>
        /// Static, so the product from the most recent Load is shared by every UOM instance and by
        /// any other code reading UOM.Product.
        /// </summary>
        public static string Product
        {
            get;
            set;
        }

        public override void Load(Dictionary<string, string> parameters)
        {
            Product = parameters["Product"];
            Title = Product;
            iMenu moredetailsmenu = new iMenu();
            // Action is missing on the plain UOM/{Product} route, so it defaults to empty and none
            // of the three flags below is set.
            var action = parameters.ContainsKey("Action") ? parameters["Action"] : string.Empty;
            var validate = action.Equals("Validate");
            var enteredValue = parameters.ContainsKey("EnteredValue") ? parameters["EnteredValue"] : string.Empty;
            var enteredValueIsValid = Common.IsValidNumber(enteredValue);
            var reset = action.Equals("Reset");
            var clear = action.Equals("Clear");
            var isLNG = !string.IsNullOrWhiteSpace(Product) && Product.Equals("LNG");
            var isValid = true;
            // Starting pick for every path; the phone LNG branch may replace it, while other
            // targets use any session copy or else fresh defaults.
            var LNGdefaults = iApp.Session.ContainsKey("LNGDefaults") ? iApp.Session["LNGDefaults"] as LNGDefaults : new LNGDefaults();
            // On phones the posted default values are checked and applied before the result is
            // computed, so the LNG result uses the defaults that the screen shows.
            if (isLNG && iFactr.Core.iApp.Factory.Target == MobileTarget.Phone)
            {
                // A Convert reads all five default fields by indexer, so it expects the Default
                // Values fieldset to be posted; any one failing Common.IsValidNumber clears
                // isValid.
                if (validate)
                {
                    isValid = true;
                    if (!Common.IsValidNumber(parameters["LNGmolWeight"]))
                        isValid = false;
                    if (!Common.IsValidNumber(parameters["LNGlhv"]))
                        isValid = false;
                    if (!Common.IsValidNumber(parameters["Onstream"]))
                        isValid = false;
                    if (!Common.IsValidNumber(parameters["LNGdensity"]))
                        isValid = false;
                    if (!Common.IsValidNumber(parameters["DGE"]))
                        isValid = false;
                }
                // Reset ignores posted fields, and because the action is then not Validate,
                // isValid stays true and the fresh defaults replace the session copy.
                if (reset)
                    LNGdefaults = new LNGDefaults();
                else
                {
                    // On a plain visit isValid is true, so the session copy, or a new object on
                    // first visit, is stored below and seeds the session.
                    LNGdefaults = isValid && iApp.Session.ContainsKey("LNGDefaults") ? iApp.Session["LNGDefaults"] as LNGDefaults : new LNGDefaults();
                    // Only posted fields overwrite the stored defaults, so values not on the form
                    // keep their earlier session value. Invalid posted values go into a new object,
                    // so they are shown for correcting but never stored.
                    if (parameters.ContainsKey("LNGmolWeight"))
                        LNGdefaults.MWLNG = parameters["LNGmolWeight"];
                    if (parameters.ContainsKey("LNGlhv"))
                        LNGdefaults.LNGHV = parameters["LNGlhv"];
                    if (parameters.ContainsKey("Onstream"))
                        LNGdefaults.OnStream = parameters["Onstream"];
                    if (parameters.ContainsKey("LNGdensity"))
                        LNGdefaults.LNGDensity = parameters["LNGdensity"];
                    if (parameters.ContainsKey("DGE"))
                        LNGdefaults.DGE = parameters["DGE"];
                }

                // Stored before rendering when valid, so the fields below and the next request show
                // the same values.
                if (isValid)
                    iApp.Session["LNGDefaults"] = LNGdefaults;
            }

            Fieldset entervalues = new Fieldset();
            // The error label appears only on a Convert, so an empty field on first load is not
            // flagged.
            if (validate && !enteredValueIsValid)
                entervalues.Fields.Add(new LabelField("ValueError") { Label = "Please enter a valid value to convert!" });
            if (clear)
                enteredValue = string.Empty;

            // The posted text is shown again so the entry survives the round trip, except after
            // Clear.
            entervalues.Fields.Add(new NumericField("EnteredValue") { Label = "Value", Text = enteredValue });

            if (isLNG)
            {
                // Outside a Convert both lists reset to the first unit; on a Convert the posted
                // display text is mapped back to its key, e.g. "Metric ton/day" gives key "10" and
                // index 10, keeping the selection.
                entervalues.Fields.Add(new SelectListField("ConvertFrom", lngUOMs)
                {
                    Label = "From",
                    SelectedIndex = !validate ? 0 : GetSelectedLNGItemIndex(parameters["ConvertFrom"])
                });
                entervalues.Fields.Add(new SelectListField("ConvertTo", lngUOMs)
                {
                    Label = "To",
                    SelectedIndex = !validate ? 0 : GetSelectedLNGItemIndex(parameters["ConvertTo"])
                });
            }
            else
            {

                entervalues.Fields.Add(new SelectListField("ConvertFrom", otherUOMs)
                {
                    Label = "From",
                    SelectedIndex = !validate ? 0 : GetSelectedItemIndex(parameters["ConvertFrom"])
                });
                entervalues.Fields.Add(new SelectListField("ConvertTo", otherUOMs)
                {
                    Label = "To",
                    SelectedIndex = !validate ? 0 : GetSelectedItemIndex(parameters["ConvertTo"])
                });
            }


            Items.Add(entervalues);

            utilities util = new utilities();
            Fieldset results = new Fieldset();
            // Stays "0" unless a conversion runs below, and is shown as label text.
            string ResultValue = "0";
            // Non-LNG products convert here with the upper-cased product name; the defaults check
            // plays no part, so only the entered value gates this.
            if (validate && enteredValueIsValid && !isLNG)
                ResultValue = util.GetResultOther(
                    parameters["Product"].ToUpper(),
                    GetSelectedItemIndex(parameters["ConvertFrom"]),
                    GetSelectedItemIndex(parameters["ConvertTo"]),
                    Convert.ToDouble(parameters["EnteredValue"]));

            // On phones isValid holds the check of the posted defaults, so invalid defaults give no
            // LNG result.
            if (validate && isValid)
            {
                if (enteredValueIsValid)
                { 
                    if (isLNG)
                    {
                        
                        // On phones, edited defaults posted with this Convert are already applied
                        // to LNGdefaults above, so they affect this result.
                        ResultValue = util.GetResultLNG(
                            GetSelectedLNGItemIndex(parameters["ConvertFrom"]),
                            GetSelectedLNGItemIndex(parameters["ConvertTo"]),
                            Convert.ToDouble(parameters["EnteredValue"]),
                            LNGdefaults);

                    }
                }
            }
            // Clear is never a Validate, so no conversion ran and the result shows 0 beside the
            // emptied value field.
            if (clear)
                ResultValue = "0";
            results.Fields.Add(new LabelField("ResultValue") { Label = "Result", Text = ResultValue });
            Items.Add(results);

            // The field names here are the parameter keys read in the validation above, so
            // renaming one means changing both places; Reset routes to UOM/{Product}/Reset.
            if (isLNG && iFactr.Core.iApp.Factory.Target == MobileTarget.Phone)
            {
                Fieldset defaultValues = new Fieldset() { Header = "Default Values" };
                if (validate && !isValid)
                    defaultValues.Fields.Add(new LabelField("DefaultsError") { Label = "Please enter valid default values!" });
                defaultValues.Fields.Add(new NumericField("LNGmolWeight") { Label = "LNG mol weight", Text = LNGdefaults.MWLNG.ToString() });
                defaultValues.Fields.Add(new NumericField("Onstream") { Label = "Onstream, days/year", Text = LNGdefaults.OnStream.ToString() });
                defaultValues.Fields.Add(new NumericField("LNGdensity") { Label = "LNG density, lb/ft3", Text = LNGdefaults.LNGDensity.ToString() });
                defaultValues.Fields.Add(new NumericField("LNGlhv") { Label = "LNG LHV, Btu/SCF", Text = LNGdefaults.LNGHV.ToString() });
                defaultValues.Fields.Add(new NumericField("DGE") { Label = "DGE, Btu/gal", Text = LNGdefaults.DGE.ToString() });

                Items.Add(defaultValues);
                ActionButtons.Add(new Button("Reset", "UOM/" + Product + "/Reset") { Image = new Icon { Location = "Nav/as-reset.png" } });
            }

            // Larger targets edit LNG defaults in the Defaults layer through this menu item
            // instead of inline fields.
            if (isLNG && iFactr.Core.iApp.Factory.Target != MobileTarget.Phone)
                moredetailsmenu.Items.Add(new iItem("Defaults/" + Product, "Set Default Values") { Icon = new Icon { Location = "default_values.png" } });

            // The menu is added only here, so on phones it is never shown; Convert submits the
            // form to the Validate route.
            if (iFactr.Core.iApp.Factory.Target != MobileTarget.Phone)
            {
                var convertButton = new Button("Convert", "UOM/" + Product + "/Validate") { Image = new Icon { Location = "save.png" } };
                convertButton.Action = Button.ActionType.Submit;
                Items.Add(moredetailsmenu);
                ActionButtons.Add(convertButton);
            }
            else
            {
                // Clear routes to the Clear action, which empties the value and result; Convert is
                // a SubmitButton so the form fields arrive in parameters on the Validate route.
                ActionButtons.Add(new Button("Clear", "UOM/" + Product + "/Clear") { Image = new Icon { Location = "Nav/as-clear.png" } });
                ActionButtons.Add(new SubmitButton("Convert", "UOM/" + Product + "/Validate") { Image = new Icon { Location = "Nav/as-calculate.png" } });
            }
        }

        /// <summary>
        /// Maps a unit's display text back to its numeric key, e.g. "Liters/hr (liquid)" gives key
        /// "7" and returns 7; First throws if no entry matches, so the argument must be one of the
        /// listed labels exactly.
        /// </summary>
        public int GetSelectedLNGItemIndex(string selectedtext)
        {
            return Convert.ToInt32(lngUOMs.Where(c => c.Value == selectedtext).First().Key);
        }

        /// <summary>
        /// Same lookup over the general units, e.g. "kg" gives key "1" and returns 1; the text must
        /// match an entry exactly.
        /// </summary>
        public int GetSelectedItemIndex(string selectedtext)
        {
            return Convert.ToInt32(otherUOMs.Where(c => c.Value == selectedtext).First().Key);
        }
    }
}
