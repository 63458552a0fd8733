/*
 * Shows the outcome of one conversion. It reads Product, ConvertFrom, ConvertTo and EnteredValue
 * from the route, computes the text result with utilities.GetResult, and turns both unit codes
 * back into labels. The page lists the inputs, then the result, then a Start New link back to
 * Products.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iFactr.Core.Forms;
using iFactr.Core.Layers;

namespace GasConverter
{
  public class Result : FormLayer
  {
    public Result()
    {
      
    }

    public override void Load(Dictionary<string, string> parameters)
    {

      utilities Util = new utilities();
      string result = Util.GetResult(parameters["Product"], Convert.ToInt32(parameters["ConvertFrom"]), Convert.ToInt32(parameters["ConvertTo"]), Convert.ToDouble(parameters["EnteredValue"]));
      string from = selectedtext(parameters["ConvertFrom"],parameters["Product"]);
      string to = selectedtext(parameters["ConvertTo"],parameters["Product"]);
      Title = "Result";
      Fieldsets.Add(new Fieldset
      {
          Fields ={
                    new LabelField("Product") {Label="Product", Text=parameters["Product"]},
                    new LabelField("Value") {Label="Value", Text=parameters["EnteredValue"]},
                    new LabelField("From") {Label="From", Text=from },
                    new LabelField("ConvertTo"){Label="To", Text= to   }
                   }
      });
      Fieldsets.Add(
           new Fieldset
           {
               Legend = "Result",
                        Fields ={
                    new LabelField("Result") {Label="Result", Text=result}
                                }
           });
      Fieldsets.Add(new Fieldset
      {
          Fields = { new NavigationField("StartNew", "Products") { Label = "Start New" } }
      });
      
    }

    /// <summary>
    /// Returns the label for a unit code. The case-sensitive String.Equals picks the fifteen-unit
    /// LNG table only when Product is exactly "LNG", and otherwise the ten-unit table. For example,
    /// ("4", "Oxygen") gives "Liter (liquid)" and ("4", "LNG") gives "Gallon/hr (liquid, US)".
    /// FirstOrDefault yields a default pair for an unknown code, so the result is null rather than
    /// an exception.
    /// </summary>
    public string selectedtext(string selectedindex,string Product)
    {
      // Copies of the LngUOM and OtherUOM tables. The codes mean different units in each, so both
      // copies must stay in step with their forms.
      Dictionary<string, string> lngUOMs = new Dictionary<string, string>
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

      Dictionary<string, string> otherUOMs = new Dictionary<string, string>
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

      if (String.Equals("LNG",Product))
      {
      KeyValuePair<string, string> resultText = lngUOMs.Where(c => c.Key == selectedindex).FirstOrDefault();
      return resultText.Value;
     
      }
      else
      {
        KeyValuePair<string, string> resultText = otherUOMs.Where(c=>c.Key==selectedindex).FirstOrDefault();
        return resultText.Value;
          
      }

    }
  }
}
