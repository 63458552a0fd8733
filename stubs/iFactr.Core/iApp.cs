// Replacement of the UI framework core (iFactr.Core), written from its callers in this project:
// the application, its navigation map and session, the target factory, styles and utilities.
using System;
using System.Collections.Generic;
using iFactr.Core.Controls;
using iFactr.Core.Layers;
using iFactr.Core.Styles;
using iFactr.Core.Targets;
using iFactr.UI;

namespace iFactr.Core
{
    public enum MobilePlatform { iOS, Android }

    public enum MobileTarget { Android, Desktop, Phone, WebApp }

    /// <summary>
    /// The application: its title, style, and the map of addresses to layers.
    /// </summary>
    public class iApp
    {
        public static Dictionary<string, object> Session { get; } = new Dictionary<string, object>();

        /// <summary>
        /// The factory that shows layers; the factory created last.
        /// </summary>
        public static TargetFactory Factory { get; internal set; }

        public static NavigationContext NavigationContext { get; private set; }

        public string Title { get; set; }
        public FormFactor FormFactor { get; set; }
        public Style Style { get; set; } = new Style();
        public NavigationMap NavigationMap { get; } = new NavigationMap();
        public string NavigateOnLoad { get; set; }

        public virtual void OnAppLoad()
        {
        }

        public static void SetNavigationContext(NavigationContext context)
        {
            NavigationContext = context;
        }

        /// <summary>
        /// Loads a new layer for the link's address, with the link's parameters and the route's
        /// values over them, follows the address that Load cancelled to, if any, and hands the
        /// layer to the factory.
        /// </summary>
        public static void Navigate(Link link)
        {
            var parameters = new Dictionary<string, string>(link.Parameters ?? new Dictionary<string, string>());
            var layer = TargetFactory.TheApp.NavigationMap.Resolve(link.Address, parameters);
            layer.Load(parameters);
            if (layer.CancelledTo != null)
                Navigate(new Link(layer.CancelledTo));
            else
                Factory.OutputLayer(layer);
        }
    }

    /// <summary>
    /// Where a layer was navigated in; this framework has a single navigation stack.
    /// </summary>
    public class NavigationContext
    {
    }

    public class NavigationMap
    {
        private readonly List<KeyValuePair<string, iLayer>> routes = new List<KeyValuePair<string, iLayer>>();

        public void Add(string pattern, iLayer layer)
        {
            routes.Add(new KeyValuePair<string, iLayer>(pattern, layer));
        }

        /// <summary>
        /// Finds the first pattern with as many segments as the address, whose plain segments
        /// equal the address's; each {Name} segment puts the address's segment into parameters
        /// as Name. Returns a new instance of the registered layer's type.
        /// </summary>
        public iLayer Resolve(string address, Dictionary<string, string> parameters)
        {
            var segments = address.Split('/');
            foreach (var route in routes)
            {
                var pattern = route.Key.Split('/');
                if (pattern.Length != segments.Length)
                    continue;
                var values = new Dictionary<string, string>();
                var matches = true;
                for (int i = 0; i < pattern.Length && matches; i++)
                {
                    if (pattern[i].StartsWith("{") && pattern[i].EndsWith("}"))
                        values[pattern[i].Substring(1, pattern[i].Length - 2)] = segments[i];
                    else
                        matches = pattern[i] == segments[i];
                }
                if (!matches)
                    continue;
                foreach (var value in values)
                    parameters[value.Key] = value.Value;
                return (iLayer)Activator.CreateInstance(route.Value.GetType());
            }
            throw new KeyNotFoundException("No layer is registered for the address " + address);
        }
    }
}

namespace iFactr.Core.Targets
{
    /// <summary>
    /// Shows layers on one kind of device; the one created last is iApp.Factory.
    /// </summary>
    public abstract class TargetFactory
    {
        protected TargetFactory()
        {
            iApp.Factory = this;
        }

        public static iApp TheApp { get; set; }

        public abstract MobilePlatform Platform { get; }
        public abstract MobileTarget Target { get; }

        public abstract void OutputLayer(iLayer layer);
    }
}

namespace iFactr.Core.Styles
{
    public class Style
    {
        public Color LayerItemBackgroundColor { get; set; }
        public Color LayerBackgroundColor { get; set; }
        public Color TextColor { get; set; }
        public Color SubTextColor { get; set; }
        public Color SecondarySubTextColor { get; set; }
        public Color HeaderColor { get; set; }
        public Image LayerDynamicMasterImage { get; set; } = new Image();

        public readonly record struct Color(byte A, byte R, byte G, byte B)
        {
            public Color(byte r, byte g, byte b) : this(255, r, g, b)
            {
            }

            public static Color Black => new Color(0, 0, 0);
            public static Color White => new Color(255, 255, 255);
            public static Color Transparent => new Color(0, 255, 255, 255);
        }

        public class Image
        {
            public string FileName { get; set; }
        }
    }
}

namespace iFactr.UI
{
    public enum FormFactor { Phone }
}

namespace iFactr.Core.Utilities
{
    public static class HttpUtility
    {
        public static string UrlEncode(string value) => System.Net.WebUtility.UrlEncode(value);

        public static string UrlDecode(string value) => System.Net.WebUtility.UrlDecode(value);
    }
}
