/*
 * Builds the contact menu with three email items whose subjects depend on the platform. Android
 * and desktop targets get mailto links with subject and body in the query string, and Android
 * sends empty bodies. Every other target instead navigates to the CustomEmail route, passing the
 * address, subject and a plain-text body as URL-encoded path segments that CustomEmail decodes.
 */
using System.Collections.Generic;
using System.Text;
using iFactr.Core;
using iFactr.Core.Controls;
using iFactr.Core.Layers;
using iFactr.Core.Utilities;

namespace GasConverter
{
    public class ContactEvriRia : Layer
    {
        public override void Load(Dictionary<string, string> parameters)
        {
            Title = "Contact Us";
            var email = "info@company.example";
            var gigsubject = "More Product Information (937)";
            var appfeedbacksubject = "Gas Converter - Contact EvriRia";
            var usubject = "Problem with App (937)";
            // Android builds replace all three subject strings before any link is built, so both
            // branches below read the platform-specific values.
            if (iFactr.Core.iApp.Factory.Platform == MobilePlatform.Android)
            {
                usubject = "Other (937A)";
                gigsubject = "More Product Information (937A)";
                appfeedbacksubject = "Problem With App (937A)";
            }

            iMenu contactUs = new iMenu();

            // Desktop targets on other platforms also take the mailto branch; only the remaining
            // targets use the in-app CustomEmail route.
            if (iFactr.Core.iApp.Factory.Platform == MobilePlatform.Android || iFactr.Core.iApp.Factory.Target == MobileTarget.Desktop)
            {
                var linkIntro = "mailto:";
                // These bodies use <br/> for line breaks and are concatenated into the link
                // without encoding.
                var bodygig = "Name:<br/>Company(optional):<br/><br/>Please enter any additional information:";
                var bodyfeedback = "Name:<br/>Company(optional):<br/><br/>Please enter any feedback you have below:";
                var bodyu = "Name:<br/>Company(optional):<br/><br/>Please enter any additional information:";
				// On Android the bodies are replaced with empty strings, so each link ends with an
				// empty body parameter.
				if (iFactr.Core.iApp.Factory.Platform == MobilePlatform.Android) {
					bodygig = string.Empty;
					bodyfeedback = string.Empty;
					bodyu = string.Empty;
				}
                contactUs.Items.Add(new iItem(linkIntro + email + "?subject=" + gigsubject + "&body=" + bodygig, "More Product Information") { Icon = new Icon { Location = ImageManager.GetImageLocation("RequestInfo") } });
                contactUs.Items.Add(new iItem(linkIntro + email + "?subject=" + appfeedbacksubject + "&body=" + bodyfeedback, "Problem with App") { Icon = new Icon { Location = ImageManager.GetImageLocation("Feedback") } });
                contactUs.Items.Add(new iItem(linkIntro + email + "?subject=" + usubject + "&body=" + bodyu, "Other") { Icon = new Icon { Location = ImageManager.GetImageLocation("Other") } });
            }
            else
            {
                var urltoparse = "CustomEmail/";
                // Each body comes out as "Name:", "Company(optional):", a blank line and the
                // prompt, each ending in a newline, because AppendLine() with no argument adds
                // only a line break.
                var contactUsGIG = new StringBuilder("Name:").AppendLine()
                        .AppendLine("Company(optional):").AppendLine()
                        .AppendLine("Please enter any additional information:").ToString();
                var contactUsFeedback = new StringBuilder("Name:").AppendLine()
                        .AppendLine("Company(optional):").AppendLine()
                        .AppendLine("Please enter any feedback you have below:").ToString();
                var contactUsU = new StringBuilder("Name:").AppendLine()
                        .AppendLine("Company(optional):").AppendLine()
                        .AppendLine("Please enter any additional information:").ToString();
                // Subject and body are URL-encoded so spaces, newlines and any slash stay inside
                // one route segment; the same address fills both the EmailAddress and
                // CCEmailAddress segments.
                contactUs.Items.Add(new iItem(urltoparse + email + "/" + email + "/" + HttpUtility.UrlEncode(gigsubject) + "/" + HttpUtility.UrlEncode(contactUsGIG), "More Product Info") { Icon = new Icon { Location = ImageManager.GetImageLocation("RequestInfo") } });
                contactUs.Items.Add(new iItem(urltoparse + email + "/" + email + "/" + HttpUtility.UrlEncode(appfeedbacksubject) + "/" + HttpUtility.UrlEncode(contactUsFeedback), "Problem with App") { Icon = new Icon { Location = ImageManager.GetImageLocation("Feedback") } });
                contactUs.Items.Add(new iItem(urltoparse + email + "/" + email + "/" + HttpUtility.UrlEncode(usubject) + "/" + HttpUtility.UrlEncode(contactUsU), "Other") { Icon = new Icon { Location = ImageManager.GetImageLocation("Other") } });
            }
            Items.Add(contactUs);
        }
    }
}
