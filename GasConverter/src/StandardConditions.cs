/*
 * Shows a static page describing the temperature, pressure and phase conditions that define
 * standard, normal and liquid volumes in the conversions. The text is joined with a StringBuilder
 * and shown in one full-size panel.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using iFactr.Core.Layers;
using iFactr.UI;
using iFactr.Core.Styles;

namespace GasConverter
{
  public class StandardConditions : Layer
  {
    public StandardConditions()
    {
    }

    public override void Load(Dictionary<string, string> parameters)
    {
  
     Title = "Standard Conditions";

       // The fragments are joined with no separator, so each one ends with a space where words
       // continue. The "<br/>" tags split the numbered conditions, which depends on the panel
       // rendering its Text as markup.
       var panel = new iPanel {FullSize= true, Text = new StringBuilder("Calculations used in this converter are ")
      .Append("based on the following defined conditions:")

      .Append("<br/><br/>1. For all gases (except LNG), a Standard ")
      .Append("cubic foot (SCF) or Standard meter cubed ")
      .Append("(Sm3) ) is based on 70⁰F (21.1⁰C), 14.7 ")
      .Append("psia (1.014 bara), and dry conditions.")

      .Append("<br/>2. For LNG, a Standard cubic foot (SCF) is ")
      .Append("based on 60⁰F (15.6⁰C), 14.7 psia (1.014 ") 
      .Append(" bara), and dry conditions.") 

      .Append("<br/>3. A Normal Meter Cubed (Nm3) is based ")
      .Append("on 0⁰C (32⁰F), 1.014 bara (14.7 psia), and ")
      .Append("dry conditions.")
      .Append("<br/>4. Liquid gallons and liters are based on ")
      .Append("properties at normal boiling point of each ")
      .Append("gas (except CO2) at atmospheric pressure ")
      .Append("of 14.7 psia (1.014 bara).")
      .Append("<br/>5. Carbon dioxide (CO2) does not have a ")
      .Append("normal boiling point; at atmospheric ")
      .Append("pressure it sublimes, i.e., it goes directly ")
      .Append("from a solid to a gas.  Therefore, the ")
      .Append("volume for liters and gallons is based on ")
      .Append("saturated liquid at 300 psig.").ToString() };

      // The panel is the only item, and the route parameters are not used.
      Items.Add(panel);
    }

        


  }
}
