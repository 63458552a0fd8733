// Replacement of the UI framework core (iFactr.Core): form fields.
using System.Collections.Generic;
using System.Linq;
using iFactr.Core.Controls;
using iFactr.Core.Layers;

namespace iFactr.Core.Forms
{
    public class Fieldset : iLayerItem
    {
        public string Header { get; set; }
        public string Legend { get; set; }
        public List<Field> Fields { get; } = new List<Field>();
    }

    public abstract class Field
    {
        protected Field(string id)
        {
            ID = id;
        }

        public string ID { get; }
        public string Label { get; set; }
    }

    public class NumericField : Field
    {
        public NumericField(string id) : base(id)
        {
        }

        public string Text { get; set; }
    }

    public class LabelField : Field
    {
        public LabelField(string id) : base(id)
        {
        }

        public string Text { get; set; }
    }

    /// <summary>
    /// A choice among its items; SelectedIndex, SelectedKey and SelectedValue name the same
    /// entry, in the items' order.
    /// </summary>
    public class SelectListField : Field
    {
        public SelectListField(string id, Dictionary<string, string> items) : base(id)
        {
            Items = items;
        }

        public Dictionary<string, string> Items { get; }
        public int SelectedIndex { get; set; }
        public string SelectedKey => Items.Keys.ElementAt(SelectedIndex);

        public string SelectedValue
        {
            get { return Items.Values.ElementAt(SelectedIndex); }
            set { SelectedIndex = Items.Values.ToList().IndexOf(value); }
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    public class NavigationField : Field
    {
        public NavigationField(string id, string address) : base(id)
        {
            Link = new Link(address);
        }

        public Link Link { get; }
    }
}
