// Replacement of the UI framework core (iFactr.Core): layers and the items they hold.
using System.Collections.Generic;
using System.Linq;
using iFactr.Core.Controls;
using iFactr.Core.Forms;
using iFactr.Core.Styles;
using iFactr.Core.Targets;

namespace iFactr.Core.Layers
{
    public enum LayerLayout { EdgetoEdge }

    /// <summary>
    /// What a layer shows: a panel, a menu or a fieldset.
    /// </summary>
    public interface iLayerItem
    {
    }

    /// <summary>
    /// A screen: loaded from its address's parameters, then shown by the factory.
    /// </summary>
    public abstract class iLayer
    {
        public string Title { get; set; }
        public List<iLayerItem> Items { get; } = new List<iLayerItem>();
        public List<Button> ActionButtons { get; } = new List<Button>();
        public Dictionary<string, string> ActionParameters { get; } = new Dictionary<string, string>();
        public Style LayerStyle => TargetFactory.TheApp.Style;
        public NavigationContext NavContext { get; } = new NavigationContext();

        /// <summary>
        /// Broken rules by field; no field here carries a rule, so Validate records none.
        /// </summary>
        public Dictionary<string, FieldErrors> ValidationErrors { get; } = new Dictionary<string, FieldErrors>();
        public bool IsValid => ValidationErrors.Count == 0;

        /// <summary>
        /// The address that Load cancelled to, or null.
        /// </summary>
        public string CancelledTo { get; private set; }

        public abstract void Load(Dictionary<string, string> parameters);

        public void CancelLoadAndNavigate(string address)
        {
            CancelledTo = address;
        }

        public void Validate(Dictionary<string, string> parameters)
        {
            ValidationErrors.Clear();
        }
    }

    public class FieldErrors
    {
        public List<string> BrokenRulesPerField { get; } = new List<string>();
    }

    public abstract class Layer : iLayer
    {
    }

    public abstract class FormLayer : iLayer
    {
        public List<Fieldset> Fieldsets { get; } = new List<Fieldset>();

        /// <summary>
        /// The form's button, kept as its entry in ActionButtons.
        /// </summary>
        public Button ActionButton
        {
            get { return ActionButtons.FirstOrDefault(); }
            set { ActionButtons.Clear(); ActionButtons.Add(value); }
        }
    }

    public abstract class NavigationTabs : iLayer
    {
        public List<Tab> TabItems { get; } = new List<Tab>();
        public LayerLayout Layout { get; set; }
    }

    public class Tab
    {
        public Tab(string title, string address, string image)
        {
            Title = title;
            Address = address;
            Image = image;
        }

        public string Title { get; }
        public string Address { get; }
        public string Image { get; }
    }

    public class iPanel : iLayerItem
    {
        /// <summary>
        /// HTML text.
        /// </summary>
        public string Text { get; set; }
        public bool FullSize { get; set; }

        public void Append(string text)
        {
            Text += text;
        }

        public void InsertImage(string location)
        {
            Append("<img src=\"" + location + "\"/>");
        }
    }

    public class iMenu : iLayerItem
    {
        public List<iItem> Items { get; } = new List<iItem>();

        public void Add(iItem item)
        {
            Items.Add(item);
        }
    }

    public class iItem
    {
        public iItem(string address, string text)
        {
            Link = new Link(address);
            Text = text;
        }

        public Link Link { get; }
        public string Text { get; }
        public Icon Icon { get; set; }
    }
}
