/*
 * Takes the recipient, CC, subject and body from the CustomEmail route segments and stores them in
 * properties that only this class sets. Subject and body are URL-decoded to undo the encoding
 * applied by the contact menu.
 */
using iFactr.Core;
using iFactr.Core.Forms;
using iFactr.Core.Layers;
using iFactr.Core.Utilities;
using System.Collections.Generic;
using iFactr.UI;

namespace GasConverter
{
    public class CustomEmail : Layer
    {
        public CustomEmail()
        {
        }

        public string Subject { get; private set; }

        public string EmailAddress { get; private set; }

        public string Body { get; private set; }

        public string CCEmailAddress { get; private set; }

        public override void Load(System.Collections.Generic.Dictionary<string, string> parameters)
        {
            EmailAddress = parameters["EmailAddress"];
            CCEmailAddress = parameters["CCEmailAddress"];
            Subject = iFactr.Core.Utilities.HttpUtility.UrlDecode(parameters["Subject"]);
            Body = iFactr.Core.Utilities.HttpUtility.UrlDecode(parameters["Body"]);
        }
    }
}
