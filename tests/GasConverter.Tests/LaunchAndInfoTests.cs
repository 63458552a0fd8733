/*
 * Exercises the launch screen, the info tab and its pages, the contact items, and the device's
 * replies to commands it cannot carry out, all through the screen text. Each test starts from
 * Phone.Launch, so none depends on what another left in the session.
 */
using Xunit;

namespace GasConverter.Tests
{
    public class LaunchAndInfoTests
    {
        [Fact]
        public void LaunchShowsTheProductsWithTheirIconsUnderTheTabs()
        {
            var screen = Phone.Launch().Screen();

            // The background is written as #AARRGGBB, so FF000000 is opaque black, matching the A,
            // R, G, B order of Style.Color.
            Assert.StartsWith("== Products ==\nTabs: Products | Info\nBackground: #FF000000\n", screen);
            Assert.Contains("  Oxygen (oxygen.png)\n  Nitrogen (nitrogen.png)\n  Argon (argon.png)\n  Hydrogen (hydrogen.png)\n"
                + "  Helium (helium.png)\n  Carbon Dioxide (carbon_dioxide.png)\n  Liquefied Natural Gas (lng.png)\n", screen);
        }

        [Fact]
        public void InfoPagesOpenFromTheirMenuAndBackReturnsToIt()
        {
            var device = Phone.Launch();

            var menu = device.Run("tap Info");
            Assert.Contains("== About EvriRia ==", menu);
            Assert.Contains("  Gas Converter (gasconverter_info.png)\n  Conditions (conditions.png)\n  Contact Us (contact_us.png)\n  Disclaimer (disclaimer.png)", menu);
            Assert.Contains("Default values are for pure methane.", device.Run("tap Gas Converter"));
            // Back from an info page restores the menu screen exactly, text for text.
            Assert.Equal(menu, device.Run("back"));

            var conditions = device.Run("tap Conditions");
            // The page's HTML line breaks appear as newlines in the screen text, and no <br tag is
            // left.
            Assert.Contains("conditions:\n\n1. For all gases", conditions);
            Assert.Contains("dry conditions.\n2. For LNG", conditions);
            Assert.Contains("\n5. Carbon dioxide", conditions);
            Assert.DoesNotContain("<br", conditions);

            Assert.Contains("no warranty of any kind is made.", device.Run("back", "tap Disclaimer"));
            Assert.Contains("  Oxygen (oxygen.png)", device.Run("tap Products"));
        }

        [Fact]
        public void ContactUsItemsStartAMailIntentWithTheirAndroidSubject()
        {
            var device = Phone.Launch();

            var contact = device.Run("tap Info", "tap Contact Us");
            Assert.Contains("  More Product Information (request_info.png)\n  Problem with App (feedback.png)\n  Other (other.png)", contact);
            // Contact items start a mail intent instead of opening a screen. The screen text
            // reports the intent's action and the mailto address, with its subject and an empty
            // body.
            Assert.Contains("Started: android.intent.action.SENDTO mailto:info@company.example?subject=Other (937A)&body=\n", device.Run("tap Other"));
            var problem = device.Run("tap Problem with App");
            Assert.Contains("Started: android.intent.action.SENDTO mailto:info@company.example?subject=Problem With App (937A)&body=\n", problem);
            // The earlier intent's line is gone, so each screen reports only the intent its own
            // tap started.
            Assert.DoesNotContain("Other (937A)", problem);
        }

        [Fact]
        public void CommandsOnWhatIsNotOnTheScreenSaySoAndTheRunGoesOn()
        {
            var device = Phone.Launch();

            // A failed command puts its message above the unchanged screen instead of stopping the
            // run.
            Assert.StartsWith("\"Nothing\" is not on the screen.\n== Products ==", device.Run("tap Nothing"));
            Assert.StartsWith("No entry \"Value\" is on the screen.", device.Run("type Value=1"));
            Assert.StartsWith("\"From\" has no option \"lb\".", device.Run("tap Oxygen", "pick From=lb"));
            // Going back past the first screen closes the app.
            Assert.StartsWith("The app has closed.", device.Run("back", "back"));
        }
    }
}
