// Stand-in for the Android platform (Mono.Android): contexts, intents, resources and the small
// types around them, with only the members that this project calls.
using System;
using Android.Content.Res;
using Android.Views.InputMethods;

namespace Android.Content
{
    public class Context
    {
        public const string InputMethodService = "input_method";

        public Resources Resources { get; } = new Resources();
        public string PackageName => GetType().Namespace;

        public object GetSystemService(string name)
        {
            return name == InputMethodService ? new InputMethodManager() : null;
        }
    }

    public class Intent
    {
        public const string ActionSendto = "android.intent.action.SENDTO";

        public Intent(string action, Net.Uri data)
        {
            Action = action;
            Data = data;
        }

        public string Action { get; }
        public Net.Uri Data { get; }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 0x80, KeyboardHidden = 0x20 }

    public enum LaunchMode { Multiple, SingleTop }
}

namespace Android.Content.Res
{
    /// <summary>
    /// The device holds no packaged resources, so no name has an identifier.
    /// </summary>
    public class Resources
    {
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            return 0;
        }

        public Graphics.Drawables.Drawable GetDrawable(int id)
        {
            throw new Exception("No resource has the identifier " + id);
        }
    }
}

namespace Android.Net
{
    public class Uri
    {
        private readonly string uri;

        private Uri(string uri)
        {
            this.uri = uri;
        }

        public static Uri Parse(string uri)
        {
            return new Uri(uri);
        }

        public override string ToString()
        {
            return uri;
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Text
{
    public static class Html
    {
        /// <summary>
        /// Text with each br tag as a line break, other tags dropped and entities decoded.
        /// </summary>
        public static string FromHtml(string source)
        {
            var text = System.Text.RegularExpressions.Regex.Replace(source ?? string.Empty, "<br\\s*/?>", "\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            return System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(text, "<[^>]*>", string.Empty));
        }
    }
}

namespace Java.Lang
{
    public class Object
    {
    }
}
