/*
 * Covers the LNG screen, whose units are flow rates, and its default settings, which change later
 * results. DieselToTons keeps one chain of commands as a single string, and it is split at '|'
 * into the four commands that Run takes. The helper checks call GetResultLNG with unit indices
 * that follow the order of LngUnits.
 */
using Xunit;

namespace GasConverter.Tests
{
    public class LngTests
    {
        /// <summary>
        /// These are fifteen options in index order: Metric ton/day is 10, Metric ton/hr is 11, and
        /// Metric ton/year is 12.
        /// </summary>
        private const string LngUnits = "{Diesel Gal Equiv/day (US) | Diesel Gal Equiv/hr (US) | Diesel Gal Equiv/year (US) | Gallon/day (liquid, US) | "
            + "Gallon/hr (liquid, US) | Gallon/year (liquid, US) | Liters/day (liquid) | Liters/hr (liquid) | Liters/year (liquid) | "
            + "MM SCFD (million std ft3/day) | Metric ton/day | Metric ton/hr | Metric ton/year | Normal m3/day (gas) | Normal m3/hr (gas)}";

        private const string DieselToTons = "type Value=1000|pick From=Diesel Gal Equiv/day (US)|pick To=Metric ton/day|tap Convert";

        [Fact]
        public void LngConvertsFlowRatesAmongItsOwnUnits()
        {
            var device = Phone.Launch();

            var lng = device.Run("tap Liquefied Natural Gas");
            Assert.StartsWith("== LNG ==", lng);
            Assert.Contains("  From: Diesel Gal Equiv/day (US) " + LngUnits + "\n  To: Diesel Gal Equiv/day (US) " + LngUnits + "\n  Result: 0\n", lng);
            Assert.Contains("  Set Default Values (default_values.png)\n  <Convert>", lng);

            // 24 tons a day is exactly one ton an hour.
            Assert.Contains("  Result: 1.000 \n", device.Run("type Value=24", "pick From=Metric ton/day", "pick To=Metric ton/hr", "tap Convert"));
            Assert.Contains("  Result: 2.732 \n", device.Run(DieselToTons.Split('|')));
        }

        [Fact]
        public void SavedDefaultsChangeLaterConversions()
        {
            var device = Phone.Launch();

            var defaults = device.Run("tap Liquefied Natural Gas", "tap Set Default Values");
            Assert.Contains("== Default Settings ==\n", defaults);
            Assert.Contains("[Default Values]\n  LNG mol weight [16.043]\n  Onstream, days/year [365]\n  LNG density, lb/ft3 [26.3]\n"
                + "  LNG LHV, Btu/SCF [909]\n  DGE, Btu/gal [129500]\n  Reset (reset.png)\n  <Save>", defaults);

            Assert.StartsWith("== LNG ==", device.Run("type LNG mol weight=17", "tap Save"));
            // With mol weight 17 in place of 16.043, the same 1000 DGE/day now gives 2.895 instead
            // of 2.732, so the saved default took effect.
            Assert.Contains("  Result: 2.895 \n", device.Run(DieselToTons.Split('|')));
            Assert.Contains("  LNG mol weight [17]\n", device.Run("tap Set Default Values"));
        }

        [Fact]
        public void AnInvalidDefaultIsRefusedAndResetRestoresTheBuiltInValues()
        {
            var device = Phone.Launch();

            // One invalid field refuses the whole save, and the screen stays on the settings with
            // the typed text shown.
            var refused = device.Run("tap Liquefied Natural Gas", "tap Set Default Values", "type LNG mol weight=17", "type DGE, Btu/gal=abc", "tap Save");
            Assert.StartsWith("== Default Settings ==", refused);
            Assert.Contains("  Please enter valid default values!\n", refused);
            Assert.Contains("  DGE, Btu/gal [abc]\n", refused);

            // Reset puts back the built-in values and clears the error line.
            var reset = device.Run("tap Reset");
            Assert.Contains("  LNG mol weight [16.043]\n", reset);
            Assert.Contains("  DGE, Btu/gal [129500]\n", reset);
            Assert.DoesNotContain("Please enter", reset);

            device.Run("tap Save");
            // Once the reset values are saved, the diesel conversion returns to its result with
            // the built-in defaults.
            Assert.Contains("  Result: 2.732 \n", device.Run(DieselToTons.Split('|')));
        }

        [Fact]
        public void FlowRulesGoThroughTonsPerHourWithTheDefaults()
        {
            var util = new utilities();
            var defaults = new LNGDefaults();

            // 10 t/day to t/year over 365 onstream days is 10 × 365 = 3,650, written with a
            // thousands separator. The reverse gives 3650 / 365 = 10.
            Assert.Equal("3,650.000 ", util.GetResultLNG(10, 12, 10, defaults));
            Assert.Equal("10.000 ", util.GetResultLNG(12, 10, 3650, defaults));
            // Index 20 is past the last of the fifteen units, so an out-of-range unit on either
            // side yields zero.
            Assert.Equal("0.000 ", util.GetResultLNG(10, 20, 10, defaults));
            Assert.Equal("0.000 ", util.GetResultLNG(20, 10, 10, defaults));

            // Onstream days are held as text on the defaults, and 350 days turns 10 t/day into
            // 3,500 t/year.
            defaults.OnStream = "350";
            Assert.Equal("3,500.000 ", util.GetResultLNG(10, 12, 10, defaults));
        }
    }
}
