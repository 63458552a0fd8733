/*
 * Builds the start screen, a menu of seven products, and each item routes to UOM/{product}. Icons
 * come from ImageManager, keyed by a short code per product. A banner image panel is placed above
 * the menu on every target except Android.
 */
using System.Collections.Generic;
using iFactr.Core.Layers;
using iFactr.UI;
using iFactr.Core.Controls;
using iFactr.Core.Styles;
using iFactr.Core;


namespace GasConverter
{
  public class Products : Layer
  {
    
    public Products()
    {
      
    }
    public override void Load(Dictionary<string, string> parameters)
    {
      Title = "Products";
      // The banner is left out on Android, so there the menu is the only item.
      if(iApp.Factory.Target != MobileTarget.Android)
      {
      iPanel Image = new iPanel();
      Image.InsertImage("TabBarImage.png");
      Items.Add(Image);
      }
      iMenu menu = new iMenu();
      menu.Add(new iItem("UOM/Oxygen", "Oxygen") { Icon = new Icon { Location = ImageManager.GetImageLocation("O2") } });
      menu.Add(new iItem("UOM/Nitrogen", "Nitrogen") { Icon = new Icon { Location = ImageManager.GetImageLocation("N2") } });
      menu.Add(new iItem("UOM/Argon", "Argon") { Icon = new Icon { Location = ImageManager.GetImageLocation("AR") } });
      menu.Add(new iItem("UOM/Hydrogen", "Hydrogen") { Icon = new Icon { Location = ImageManager.GetImageLocation("H2") } });
      menu.Add(new iItem("UOM/Helium", "Helium") { Icon = new Icon { Location = ImageManager.GetImageLocation("HE") } });
      menu.Add(new iItem("UOM/Carbon Dioxide", "Carbon Dioxide") { Icon = new Icon { Location = ImageManager.GetImageLocation("CO2") } });
      // The path segment here is the abbreviation "LNG", the exact string Result.selectedtext
      // checks to choose the LNG unit table.
      menu.Add(new iItem("UOM/LNG", "Liquefied Natural Gas") { Icon = new Icon { Location = ImageManager.GetImageLocation("LNG") } });

       Items.Add(menu);

    }
  }
}
