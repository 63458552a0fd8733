// Stand-in for the Android platform (Mono.Android): views, colours and drawables, each keeping
// what is set on it, with only the members that this project calls.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Views
{
    /// <summary>
    /// Views here only keep what is set on them, and a view group is a plain list of children;
    /// unlike Android, nothing is measured, laid out or drawn.
    /// </summary>
    public enum SoftInput { AdjustPan = 0x20 }

    public enum DescendantFocusability { AfterDescendants }

    public class View
    {
        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }
        public object WindowToken { get; }
        public Drawable Background { get; private set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public event EventHandler Click;

        public void SetBackgroundColor(Color color)
        {
            Background = new ColorDrawable(color);
        }

        public void SetBackgroundDrawable(Drawable drawable)
        {
            Background = drawable;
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

    public class ViewGroup : View
    {
        private readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public int ChildCount => children.Count;

        /// <summary>
        /// An index out of range throws here, from the list, where Android's ViewGroup returns
        /// null.
        /// </summary>
        public View GetChildAt(int index)
        {
            return children[index];
        }

        /// <summary>
        /// The child gets no parent here, so adding a view already in another group succeeds, where
        /// Android throws an IllegalStateException.
        /// </summary>
        public void AddView(View child)
        {
            children.Add(child);
        }

        public void RemoveAllViews()
        {
            children.Clear();
        }

        public class LayoutParams
        {
            public const int MatchParent = -1;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; }
            public int Height { get; }
        }
    }
}

namespace Android.Views.InputMethods
{
    /// <summary>
    /// The device has no soft keyboard, so there is none to hide.
    /// </summary>
    public class InputMethodManager
    {
        public bool HideSoftInputFromWindow(object windowToken, int flags)
        {
            return false;
        }
    }
}

namespace Android.Widget
{
    public class ListView : Views.View
    {
        public ListView(Context context) : base(context)
        {
        }

        public Color CacheColorHint { get; set; }
        public Drawable Divider { get; set; }
        public int DividerHeight { get; set; }
        public Views.DescendantFocusability DescendantFocusability { get; set; }
    }

    public class LinearLayout : Views.ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }
    }

    public class FrameLayout : Views.ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        public new class LayoutParams : Views.ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }

    public class Button : Views.View
    {
        public Button(Context context) : base(context)
        {
        }

        public string Text { get; set; }
    }
}

namespace Android.Graphics
{
    /// <summary>
    /// A colour as one ARGB number.
    /// </summary>
    public readonly struct Color
    {
        private readonly int argb;

        public Color(int argb)
        {
            this.argb = argb;
        }

        public static Color Transparent => new Color(0);

        public static Color Argb(int alpha, int red, int green, int blue)
        {
            return new Color(alpha << 24 | red << 16 | green << 8 | blue);
        }

        public override string ToString()
        {
            return "#" + argb.ToString("X8");
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable
    {
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }
}
