/*
 * Drives the gas forms and the email screen by calling iApp.Navigate with their addresses instead
 * of tapping through menus, then reads the device's screen text. Each test launches a new device
 * first, and Launch clears the shared static session. The last test calls NavigationMap.Resolve
 * directly on a freshly loaded App to pin down how addresses are matched, segment by segment.
 */
using GasConverter.Android;
using iFactr.Core;
using iFactr.Core.Controls;
using iFactr.Droid;
using Xunit;

namespace GasConverter.Tests
{
    public class FormTests
    {
        [Fact]
        public void GasFormCalculatesOnItsResultScreen()
        {
            var device = Phone.Launch();
            iApp.Navigate(new Link("OtherUOM/Oxygen"));

            var form = device.Screen();
            Assert.StartsWith("== Oxygen ==", form);
            Assert.Contains("  Value []\n[Convert]\n  From: lb (pounds, US) {", form);
            Assert.Contains("  <Calculate>", form);

            // Unlike the product screen, this form moves to a separate Result screen on Calculate.
            // 10 lb to kg is 10 × 0.45359 = 4.5359, which shows as 4.536.
            var result = device.Run("type Value=10", "pick To=kg", "tap Calculate");
            Assert.StartsWith("== Result ==", result);
            Assert.Contains("  Product: Oxygen\n  Value: 10\n  From: lb (pounds, US)\n  To: kg\n[Result]\n  Result: 4.536 \n  Start New\n", result);
            // Start New leads back to the product list.
            Assert.StartsWith("== Products ==", device.Run("tap Start New"));
        }

        [Fact]
        public void GasFormWithoutAValueAsksForOneAndKeepsTheUnits()
        {
            var device = Phone.Launch();
            iApp.Navigate(new Link("OtherUOM/Argon"));

            // The units are picked but no value is typed, so the form must show its error line and
            // keep both picks.
            var screen = device.Run("pick From=kg", "pick To=Liter (liquid)", "tap Calculate");

            Assert.Contains("  Please enter a valid value!\n  Value []\n[Convert]\n  From: kg {", screen);
            Assert.Contains("  To: Liter (liquid) {", screen);
        }

        [Fact]
        public void LngFormCalculatesWithTheLngUnitNames()
        {
            var device = Phone.Launch();
            iApp.Navigate(new Link("LngUOM"));

            var result = device.Run("type Value=10", "pick From=Metric ton/day", "pick To=Metric ton/year", "tap Calculate");

            Assert.Contains("  Product: LNG\n  Value: 10\n  From: Metric ton/day\n  To: Metric ton/year\n[Result]\n  Result: 3,650.000 \n", result);
        }

        [Fact]
        public void CustomEmailRouteDecodesSubjectAndBody()
        {
            Phone.Launch();

            // Subject and body are URL-encoded so that their spaces and newline stay inside one
            // '/'-separated segment of the address. The layer is expected to hand them back
            // decoded.
            iApp.Navigate(new Link("CustomEmail/info@company.example/info@company.example/"
                + iFactr.Core.Utilities.HttpUtility.UrlEncode("More Product Information (937)") + "/" + iFactr.Core.Utilities.HttpUtility.UrlEncode("Name:\nCompany(optional):")));

            // Load does not cancel here, so the entry returned by Peek on the factory's history
            // holds the layer that Navigate handed to OutputLayer.
            var email = Assert.IsType<CustomEmail>(DroidFactory.Instance.History.Peek().Layer);
            Assert.Equal("info@company.example", email.EmailAddress);
            Assert.Equal("info@company.example", email.CCEmailAddress);
            Assert.Equal("More Product Information (937)", email.Subject);
            Assert.Equal("Name:\nCompany(optional):", email.Body);
        }

        [Fact]
        public void RoutesMatchSegmentBySegmentAndAnUnknownAddressThrows()
        {
            var app = new App();
            app.OnAppLoad();
            // Action is preset so that the route's own value can be seen overwriting it.
            // EnteredValue is not named by the route, so it survives.
            var parameters = new System.Collections.Generic.Dictionary<string, string> { { "Action", "Clear" }, { "EnteredValue", "5" } };

            Assert.IsType<UOM>(app.NavigationMap.Resolve("UOM/Helium/Validate", parameters));
            Assert.Equal("Helium", parameters["Product"]);
            Assert.Equal("Validate", parameters["Action"]);
            Assert.Equal("5", parameters["EnteredValue"]);
            // Resolve creates a new instance of the registered type on every call, so two
            // resolutions of one address are never the same object.
            Assert.NotSame(app.NavigationMap.Resolve("AboutTab", parameters), app.NavigationMap.Resolve("AboutTab", parameters));
            Assert.IsType<About>(app.NavigationMap.Resolve("AboutTab/About", parameters));
            // No registered pattern has four segments, so Resolve runs out of routes and throws
            // with the address in its message.
            var error = Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => app.NavigationMap.Resolve("UOM/Helium/Validate/Again", parameters));
            Assert.Contains("UOM/Helium/Validate/Again", error.Message);
        }
    }
}
