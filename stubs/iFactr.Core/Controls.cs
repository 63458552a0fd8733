// Replacement of the UI framework core (iFactr.Core): links, buttons and icons.
using System.Collections.Generic;

namespace iFactr.Core.Controls
{
    public class Icon
    {
        public string Location { get; set; }
    }

    public class Link
    {
        public enum Rev { None, PopToRoot }

        public Link(string address)
        {
            Address = address;
        }

        public string Address { get; set; }
        public Dictionary<string, string> Parameters { get; set; }
        public Rev RevSetting { get; set; }

        /// <summary>
        /// A copy with its own parameters.
        /// </summary>
        public object Clone()
        {
            var link = (Link)MemberwiseClone();
            if (Parameters != null)
                link.Parameters = new Dictionary<string, string>(Parameters);
            return link;
        }
    }

    /// <summary>
    /// A link with a text; by default it only navigates.
    /// </summary>
    public class Button : Link
    {
        public enum ActionType { None, Submit, Custom }

        public Button(string text, string address) : base(address)
        {
            Text = text;
        }

        public string Text { get; set; }
        public Icon Image { get; set; }
        public ActionType Action { get; set; }
    }

    /// <summary>
    /// A button that submits its form's values to its address.
    /// </summary>
    public class SubmitButton : Button
    {
        public SubmitButton(string text, string address) : base(text, address)
        {
            Action = ActionType.Submit;
        }
    }
}
