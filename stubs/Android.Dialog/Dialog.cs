// Replacement of the dialog list library (Android.Dialog): a list view whose root holds
// sections of elements, with only what this project's Android layer calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Content;
using Android.Widget;

namespace Android.Dialog
{
    public class DialogListView : ListView
    {
        public DialogListView(Context context) : base(context)
        {
        }

        public RootElement Root { get; set; }
    }

    /// <summary>
    /// A captioned list of parts: the root of sections, or a section of elements.
    /// </summary>
    public abstract class Group<T> : IEnumerable<T>
    {
        private readonly List<T> parts = new List<T>();

        protected Group(string caption)
        {
            Caption = caption;
        }

        public string Caption { get; }

        public void Add(T part)
        {
            parts.Add(part);
        }

        public IEnumerator<T> GetEnumerator() => parts.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class RootElement : Group<Section>
    {
        public RootElement(string caption) : base(caption)
        {
        }
    }

    public class Section : Group<Element>
    {
        public Section(string caption) : base(caption)
        {
        }
    }

    /// <summary>
    /// A row with a caption and a value.
    /// </summary>
    public class Element
    {
        public Element(string caption, string value)
        {
            Caption = caption;
            Value = value;
        }

        public string Caption { get; }
        public string Value { get; set; }
        public object Tag { get; set; }
        public event EventHandler Click;

        /// <summary>
        /// The value that the row shows.
        /// </summary>
        public virtual string Summary()
        {
            return Value;
        }

        /// <summary>
        /// Runs the click handlers; false when there are none.
        /// </summary>
        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }
    }

    /// <summary>
    /// A row of text, with an image when one is set.
    /// </summary>
    public class StringElement : Element
    {
        public StringElement(string caption, string value = null) : base(caption, value)
        {
        }

        public string ImageUri { get; set; }
    }

    /// <summary>
    /// A row whose value the user types.
    /// </summary>
    public class EntryElement : Element
    {
        public EntryElement(string caption, string value) : base(caption, value)
        {
        }
    }

    /// <summary>
    /// A row whose value the user picks among its options.
    /// </summary>
    public class SelectElement : Element
    {
        public SelectElement(string caption, IList<string> options, int selected) : base(caption, null)
        {
            Options = options;
            Selected = selected;
        }

        public IList<string> Options { get; }
        public int Selected { get; set; }

        public override string Summary()
        {
            return Options[Selected];
        }
    }

    public class ButtonElement : Element
    {
        public ButtonElement(string caption) : base(caption, null)
        {
        }
    }
}
