/*
 * Shows and edits the LNG default values kept in the session under "LNGDefaults", as one form of
 * five numeric fields. The Action parameter picks the mode. Save checks each posted field with
 * Common.IsValidNumber. Reset swaps in a fresh LNGDefaults. Any other value just displays the
 * form. After validation the object is written back to the session unless a Save failed. A valid
 * Save then cancels the load and navigates to UOM/{product}, while a failed one shows an error
 * label above the posted values. The Save button and the Reset menu item both route back to this
 * layer with the product kept in the path.
 */
using System;
using System.Collections.Generic;
using iFactr.Core.Layers;
using iFactr.Core.Forms;
using iFactr.Core;
using iFactr.Core.Controls;
using iFactr.UI;


namespace GasConverter
{
  public class Defaults : Layer
  {

    public Defaults()
    {
    }

    public override void Load(Dictionary<string, string> parameters)
    {

        iMenu menu = new iMenu();
        this.Title = "Default Settings";

        #region validation

        // A missing Action key becomes an empty string, so a plain visit matches none of the three
        // flags and only displays values.
        var action = !parameters.ContainsKey("Action") ? string.Empty : parameters["Action"];

        bool isSaveAction = action.Equals("Save");
        bool isReset = action.Equals("Reset");
        bool isClear = action.Equals("Clear");

        bool isValid = true;
        #region LNGdefaults
        LNGDefaults LNGdefaults = iApp.Session.ContainsKey("LNGDefaults") ? iApp.Session["LNGDefaults"] as LNGDefaults : new LNGDefaults();
        #endregion

        // Product is required on every load. Indexing a missing key throws, and the value is
        // needed to build the Save, Reset and onward routes.
        string product = parameters["Product"];
       

        // A Save must post all five field keys. Each one is indexed directly, and any value that
        // fails the check clears isValid for the whole form.
        if (isSaveAction)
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
        // Reset skips the copy of posted fields below, so the new object keeps the values
        // LNGDefaults gives itself.
        if (isReset)
        {
          LNGdefaults = new LNGDefaults();
        }
        else
        {
          // A failed Save writes the posted values into a new object, so the invalid text is
          // redisplayed for the user to correct while the session keeps its valid values.
          LNGdefaults = isValid && iApp.Session.ContainsKey("LNGDefaults") ? iApp.Session["LNGDefaults"] as LNGDefaults : new LNGDefaults();

            // Each field is overwritten only when its key was posted. A visit with no form data
            // therefore keeps the stored values, while a valid Save writes into the same object
            // the session holds.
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
        #endregion

        #region Session 
        // Storing the object on every load but a failed Save, Reset included, is what makes a
        // reset last beyond this screen.
        if (isValid)
          iApp.Session["LNGDefaults"] = LNGdefaults;
       
        #endregion

        Fieldset DefaultValues = new Fieldset { Header = "Default Values" };

            
                // The error label is added only for a failed Save. The fields below are built in
                // every mode, so the rejected text stays visible for correction.
                if (isSaveAction && !isValid)
                    DefaultValues.Fields.Add(new LabelField("DefaultsError") { Label = "Please enter valid default values!" });
                else if (isSaveAction)
                    this.CancelLoadAndNavigate("UOM/" + product);
               

                    // Each field id matches the parameter key read above, so a submit posts the
                    // values back under the names the validation expects.
                    DefaultValues.Fields.Add(new NumericField("LNGmolWeight")
                    {
                        Label = "LNG mol weight",
                        Text = LNGdefaults.MWLNG.ToString()
                    });

                    
                    DefaultValues.Fields.Add(new NumericField("Onstream")
                    {
                        Label = "Onstream, days/year",
                        Text = LNGdefaults.OnStream.ToString()
                    });

                
           
                    DefaultValues.Fields.Add(new NumericField("LNGdensity")
                    {
                        Label = "LNG density, lb/ft3",
                        Text = LNGdefaults.LNGDensity.ToString()
                    }

                    );
               
                
                    DefaultValues.Fields.Add(new NumericField("LNGlhv")
                    {
                        Label = "LNG LHV, Btu/SCF",
                        Text = LNGdefaults.LNGHV.ToString()
                    }

                    );
               
                DefaultValues.Fields.Add(new NumericField("DGE")
                    {
                        Label = "DGE, Btu/gal",
                        Text = LNGdefaults.DGE.ToString()
                    }

                    );



            this.Items.Add(DefaultValues);


            // The route ends in "Reset", the value the Action check looks for, and it keeps the
            // product in the path so the page reloads for the same product.
            menu.Items.Add(new iItem("Defaults/" + product + "/Reset", "Reset") { Icon = new Icon() { Location = "reset.png" } });
        
        Button saveButton = new Button("Save", "Defaults/"+ product +"/Save")
        {
            Image = new Icon{Location="save.png"}
        };
            // Submit makes the button post the field values together with the Save route, rather
            // than only navigate.
            saveButton.Action = Button.ActionType.Submit;
            this.Items.Add(menu);
            ActionButtons.Add(saveButton);

        

    }
  }
}
