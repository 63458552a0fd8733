/*
 * Maps an image key, such as a product code like "O2" or a screen name like "About", to an image
 * file name. iOS and Android get plain file names, and every other platform gets files under
 * "Nav/". Keys that are not listed return an empty string on both paths.
 */
using iFactr.Core;

namespace GasConverter
{
	public class ImageManager
	{
		public ImageManager ()
		{
		}

		public static string GetImageLocation (string imageName)
		{
			// iOS is tested through Platform but Android through Target, so which set a device
			// gets depends on both factory properties.
			if (iApp.Factory.Platform == MobilePlatform.iOS || iApp.Factory.Target == MobileTarget.Android) {
				switch (imageName)
			{
				case "About":
					return "gasconverter_info.png";
				case "Conditions":
					return "conditions.png";
				case "ContactUs":
					return "contact_us.png";
				case "Disclaimer":
					return "disclaimer.png";
				case "RequestInfo":
					return "request_info.png";
				case "Feedback":
					return "feedback.png";
				case "Other":
					return "other.png";				
				case "O2":
					return "oxygen.png";
				case "N2":
					return "nitrogen.png";
				case "AR":
					return "argon.png";
				case "H2":
					return "hydrogen.png";
				case "HE":
					return "helium.png";
				case "CO2":
					return "carbon_dioxide.png";
				case "LNG":
					return "lng.png";
				// Tab icons are empty strings on this path, while the other path has "Nav/" files
				// for them.
				case "ProductsTab":
					return "";
				case "AboutTab":
					return "";
				default:
					return "";
			}

			} else {
				switch (imageName)
			{
				case "About":
					return "Nav/about.png";
				case "Conditions":
					return "Nav/conditions.png";
				case "ContactUs":
					return "Nav/contact.png";
				case "Disclaimer":
					return "Nav/disclaimer.png";
				case "RequestInfo":
					return "Nav/request.png";
				case "Feedback":
					return "Nav/feedback.png";
				case "Other":
					return "Nav/other.png";				
				case "O2":
					return "Nav/O2.png";
				case "N2":
					return "Nav/N2.png";
				case "AR":
					return "Nav/argon.png";
				case "H2":
					return "Nav/H2.png";
				case "HE":
					return "Nav/helium.png";
				case "CO2":
					return "Nav/carbondioxide.png";
				case "LNG":
					return "Nav/lng.png";
				case "ProductsTab":
					return "Nav/Products.png";
				case "AboutTab":
					return "Nav/airabout.png";

				default:
					return "";
			}
			}
		}
	}
}
