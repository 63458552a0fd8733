/*
 * Runs the LNG conversion form: a numeric value plus From and To select lists over fifteen LNG
 * units. Load has two modes, chosen by the Validate parameter. Without it a blank form is shown.
 * With it, EnteredValue is checked, and a valid entry navigates to Result/LNG/{from}/{to}/{value}
 * with the units turned into their numeric keys. An invalid entry rebuilds the form with an error
 * label and the user's value and selections kept. The Calculate button posts back to
 * LngUOMValidate/Validate, which drives the second mode.
 */
using System.Collections.Generic;
using System.Linq;
using iFactr.Core.Forms;
using iFactr.Core.Layers;
using iFactr.Core.Controls;
using System;
using iFactr.Core;

namespace GasConverter
{
  public class LngUOM : FormLayer
  {
    

    /// <summary>
    /// Static, so the value is shared by every instance. Load sets it to "LNG" each time before
    /// building routes.
    /// </summary>
    public static string Product { get; set; }

    /// <summary>
    /// The keys "0" to "14" serve both as list positions and as the unit codes passed to Result.
    /// Result.selectedtext keeps its own copy of this table, so any change must be made in both
    /// places.
    /// </summary>
    private Dictionary<string, string> lngUOMs = new Dictionary<string, string>
      {
              {"0", "Diesel Gal Equiv/day (US)"},
              {"1", "Diesel Gal Equiv/hr (US)"},
              {"2", "Diesel Gal Equiv/year (US)"},
              {"3", "Gallon/day (liquid, US)"},
              {"4", "Gallon/hr (liquid, US)"},
              {"5", "Gallon/year (liquid, US)"},
              {"6", "Liters/day (liquid)"},
              {"7", "Liters/hr (liquid)"},
              {"8", "Liters/year (liquid)"},
              {"9", "MM SCFD (million std ft3/day)"},
              {"10", "Metric ton/day"},
              {"11", "Metric ton/hr"},
              {"12", "Metric ton/year"},
              {"13", "Normal m3/day (gas)"},
              {"14", "Normal m3/hr (gas)"}
      };

      
    public override void Load(Dictionary<string, string> parameters)
    {
        Product = "LNG";

      Title = Product;
      var startValidation = !parameters.ContainsKey("Validate") ? string.Empty : parameters["Validate"];

      if (string.IsNullOrEmpty(startValidation))
      {
        Fieldsets.Add(new Fieldset { Fields = {
       new NumericField("EnteredValue") {Label = "Value"}
                            } });
        Fieldsets.Add(new Fieldset
        {
          Legend = "Convert",
         Fields =
          {
                new SelectListField("ConvertFrom", lngUOMs) {Label = "From"},
                new SelectListField("ConvertTo", lngUOMs) {Label = "To"}
                    
            }});

      }
      else if (Common.IsValidNumber(parameters["EnteredValue"]))
        this.CancelLoadAndNavigate("Result/" + Product + "/" + GetSelectedItemIndex(parameters["ConvertFrom"]) + "/" + GetSelectedItemIndex(parameters["ConvertTo"]) + "/" + parameters["EnteredValue"]);
      else
      {
        Fieldsets.Add(new Fieldset { Fields = {
       new LabelField("Label") {Label = "Please enter a valid value!"},
       new NumericField("EnteredValue") {Label = "Value", Text=parameters["EnteredValue"]}
                    } });
        Fieldsets.Add(new Fieldset
        {
          Legend = "Convert",
          Fields =
                {
                    new SelectListField("ConvertFrom", lngUOMs)
                    {
                        // Using the key as SelectedIndex works only while each key equals the
                        // item's position in the list.
                        Label = "From",
                        SelectedIndex = GetSelectedItemIndex(parameters["ConvertFrom"])
                    },
                    new SelectListField("ConvertTo", lngUOMs)
                    {
                        Label = "To",
                        SelectedIndex = GetSelectedItemIndex(parameters["ConvertTo"])
                    }

                }
        });

      }
     
          ActionButton = new SubmitButton("Calculate", "LngUOMValidate/Validate");

           
    }

    /// <summary>
    /// Maps a posted unit label back to its numeric key, e.g. "Gallon/hr (liquid, US)" gives 4.
    /// First throws when no label matches, so the text must be exactly one of the table values.
    /// </summary>
    public int GetSelectedItemIndex(string selectedtext)
   {
       return Convert.ToInt32(lngUOMs.Where(c=>c.Value== selectedtext).First().Key);

   }


  }
}
