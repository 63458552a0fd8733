/*
 * Shows a fixed disclaimer about the accuracy and intended use of the conversion results. It is a
 * single full-size text panel, and the route parameters are ignored.
 */
using System.Collections.Generic;
using System.Linq;
using iFactr.Core;
using iFactr.Core.Layers;
using iFactr.UI;
using iFactr.Core.Controls;


namespace GasConverter
{
  public class Disclaimer : Layer
  {
    public Disclaimer()
    {
    
    }

    public override void Load(Dictionary<string, string> parameters)
    {
      Title = "Disclaimer";

      // FullSize lets the panel take the whole screen, as no other items share this layer.
      var panel = new iPanel { FullSize = true };
      panel.Append("The conversion factors used in this app are based on generally accepted values and subject to rounding. The results are intended for general use and information only, not for detailed design and engineering calculations. This app is provided as a courtesy, at no charge, and the user agrees that Contoso Gas Company shall not be responsible in any way  for the accuracy and use of the resulting calculations. The accuracy and completeness are not guaranteed and no warranty of any kind is made.");

      Items.Add(panel);

      
    }
  }
}
