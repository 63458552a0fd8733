/*
 * Runs the conversion form for every product except LNG, using ten mass, liquid and gas-volume
 * units. The flow matches the LNG form. A load without Validate shows a blank form. A validated
 * numeric entry navigates to Result/{product}/{from}/{to}/{value} with unit keys. A bad entry
 * redisplays with an error label and keeps the user's value and selections. Product comes from the
 * route, so the Calculate target carries it back on the postback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iFactr.Core.Forms;
using iFactr.Core.Layers;
using iFactr.Core.Controls;
using iFactr.Core;

namespace GasConverter
{
  public class OtherUOM : FormLayer
  {
    
        /// <summary>
        /// Static and overwritten on every Load, so it reflects the last product loaded, not a
        /// per-instance value.
        /// </summary>
        public static string Product
        { get; set; }
      
        /// <summary>
        /// Keys "0" to "9" double as list positions and unit codes. Result.selectedtext holds a
        /// copy of this table for non-LNG products, so the two must match.
        /// </summary>
        private Dictionary<string, string> otherUOMs = new Dictionary<string, string>
      { 
      {"0", "lb (pounds, US)" },
      {"1","kg"},
      {"2","Ton (short, US)"},
      {"3","Ton (metric)"},
      {"4","Liter (liquid)"},
      {"5","Gallon (liquid, US)"},
      {"6","SCF (gas, Standard foot3)"},
      {"7","MM SCF (million standard ft3)"},
      {"8","m3 (gas, Standard meter3)"},
      {"9","Nm3 (gas, Normal meter3)"}
      
      };
      
    public override void Load(Dictionary<string, string> parameters)
    {
    
        // Indexing throws if the route supplies no Product.
        Product = parameters["Product"];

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
                new SelectListField("ConvertFrom", otherUOMs) {Label = "From"},
                new SelectListField("ConvertTo", otherUOMs) {Label = "To"}
                    
            }
        });
      }
      else if (Common.IsValidNumber(parameters["EnteredValue"]))

        this.CancelLoadAndNavigate("Result/" + Product + "/" + GetSelectedItemIndex(parameters["ConvertFrom"]) + "/" + GetSelectedItemIndex(parameters["ConvertTo"]) + "/" + parameters["EnteredValue"]);
      else
      {
        Fieldsets.Add(new Fieldset
        {
          Fields = {
       new LabelField("Label") {Label = "Please enter a valid value!"},
       new NumericField("EnteredValue") {Label = "Value", Text=parameters["EnteredValue"]}
                    }
        });
        Fieldsets.Add(new Fieldset
        {
          Legend = "Convert",
          Fields =
                {
                    new SelectListField("ConvertFrom", otherUOMs)
                    {
                        // The keys must equal list positions for this restore to select the item
                        // the user picked.
                        Label = "From",
                        SelectedIndex = GetSelectedItemIndex(parameters["ConvertFrom"])
                    },
                    new SelectListField("ConvertTo", otherUOMs)
                    {
                        Label = "To",
                        SelectedIndex = GetSelectedItemIndex(parameters["ConvertTo"])
                    }

                }
        });

      }

      // Including the product in the route lets the Validate pass rebuild the same product's title
      // and result route.
      ActionButton = new SubmitButton("Calculate", "OtherUOM/" + Product + "/Validate");
    } 

   public int GetSelectedItemIndex(string selectedtext)
   {
       // Reverse lookup from label to numeric key, e.g. "Ton (metric)" gives 3. It throws if the
       // text matches no value.
       return Convert.ToInt32(otherUOMs.Where(c => c.Value == selectedtext).First().Key);
   }

    }
}
