/*
 * Checks the product conversion screen through the screen text, and checks the helpers on
 * utilities and Common directly. The helper checks pin the numeric rules. Unit indices follow the
 * order of OtherUnits. Results are formatted to three decimals with a trailing space. An unknown
 * product or unit yields zero.
 */
using System.Linq;
using iFactr.Droid;
using Xunit;

namespace GasConverter.Tests
{
    public class GasTests
    {
        /// <summary>
        /// These are the ten options each unit pick lists, in index order: lb is 0, kg is 1, the
        /// short ton is 2, the metric ton is 3, and Liter (liquid) is 4.
        /// </summary>
        private const string OtherUnits = "{lb (pounds, US) | kg | Ton (short, US) | Ton (metric) | Liter (liquid) | Gallon (liquid, US) | "
            + "SCF (gas, Standard foot3) | MM SCF (million standard ft3) | m3 (gas, Standard meter3) | Nm3 (gas, Normal meter3)}";

        [Fact]
        public void ConvertShowsTheResultAndKeepsTheFormAndBackReturnsToProducts()
        {
            var device = Phone.Launch();

            var oxygen = device.Run("tap Oxygen");
            Assert.StartsWith("== Oxygen ==", oxygen);
            Assert.Contains("  Value []\n  From: lb (pounds, US) " + OtherUnits + "\n  To: lb (pounds, US) " + OtherUnits + "\n  Result: 0\n", oxygen);
            Assert.Contains("  <Convert>", oxygen);

            // 10 lb to kg shows as 4.536. After Convert, the form keeps the typed value and both
            // picks.
            var converted = device.Run("type Value=10", "pick From=lb (pounds, US)", "pick To=kg", "tap Convert");
            Assert.Contains("  Value [10]\n  From: lb (pounds, US) {", converted);
            Assert.Contains("  To: kg {", converted);
            Assert.Contains("  Result: 4.536 \n", converted);
            // Only To changes, so the value 10 and From lb carry over. 4.5359 kg is 0.0045 metric
            // tons, which rounds to 0.005.
            Assert.Contains("  Result: 0.005 \n", device.Run("pick To=Ton (metric)", "tap Convert"));

            // A fresh launch confirms that back from a product screen returns to the list.
            Assert.StartsWith("== Products ==", Phone.Launch().Run("tap Oxygen", "back"));
        }

        [Fact]
        public void ConvertWithAValueThatIsNoNumberAsksForAValidOne()
        {
            // Text that is not a number gets an error, and the result stays at its initial 0.
            var screen = Phone.Launch().Run("tap Helium", "type Value=abc", "tap Convert");

            Assert.Contains("  Please enter a valid value to convert!\n  Value [abc]\n", screen);
            Assert.Contains("  Result: 0\n", screen);
        }

        [Fact]
        public void FormValuesHoldEachSelectListsShownTextAndItsKey()
        {
            Phone.Launch().Run("tap Argon", "type Value=50", "pick To=Liter (liquid)");

            // The values come from the layer last shown. Each select list gives its shown text
            // under its own name and its index under the name plus ".Key".
            var values = DroidFactory.Instance.History.Peek().Layer.GetFieldValues();

            Assert.Equal("50", values["EnteredValue"]);
            Assert.Equal("Liter (liquid)", values["ConvertTo"]);
            Assert.Equal("4", values["ConvertTo.Key"]);
            Assert.Equal("lb (pounds, US)", values["ConvertFrom"]);
            Assert.Equal("0", values["ConvertFrom.Key"]);
        }

        [Fact]
        public void ConversionsGoThroughPoundsRoundingEachStepToThreeDecimals()
        {
            var util = new utilities();

            Assert.Equal("4.536 ", util.GetResultOther("OXYGEN", 0, 1, 10));
            // 0.0004 short ton is 0.8 lb, shown as 0.800. The next case, 0.0001 lb, is 0.0000454
            // kg, which rounds to 0.000.
            Assert.Equal("0.800 ", util.GetResultOther("OXYGEN", 2, 0, 0.0004));
            Assert.Equal("0.000 ", util.GetResultOther("OXYGEN", 0, 1, 0.0001));
            Assert.Equal("4.537 ", util.GetResult("Carbon Dioxide", 2, 3, 5));
            // The overload that takes unit codes puts a tab before the number.
            Assert.Equal("\t4.536 ", util.GetResultOther("OXYGEN", "LBS", "KG", 10));
        }

        [Fact]
        public void UnknownProductsAndUnitsGiveZero()
        {
            var util = new utilities();

            // This case fails on the product's letter case alone. The next fails on unit index 10,
            // which is past the last unit, and the last fails on a lower-case unit code.
            Assert.Equal(0, util.ConvertFromUOMToLb("Oxygen", 0, 10));
            Assert.Equal(0, util.ConvertFromUOMToLb("OXYGEN", 10, 10));
            Assert.Equal(0, util.ConvertFromLbToUOM("XENON", 1, 10));
            Assert.Equal(0, util.ConvertFromLbToUOM("OXYGEN", "PINT", 10));
            Assert.Equal(0, util.ConvertFromUOMToLb("OXYGEN", "lbs", 10));
        }

        [Fact]
        public void ValidNumbersAreWhatDecimalParsingAccepts()
        {
            Assert.True(Common.IsValidNumber("12.5"));
            Assert.False(Common.IsValidNumber("abc"));
            Assert.False(Common.IsValidNumber(null));
            // A 32-digit number is beyond what decimal parsing holds, so it counts as invalid.
            Assert.False(Common.IsValidNumber("99999999999999999999999999999999"));
        }

        [Fact]
        public void NumericInputTakesAtMostThreeDecimalsAndNoSignOrSeparator()
        {
            var util = new utilities();

            // Empty text and a lone point pass, so this check judges what may be typed so far, not
            // a complete number.
            Assert.All(new[] { "", ".", ".5", "12.", "12.345", "1000" }, text => Assert.True(util.ValidateInputNumeric(text)));
            Assert.All(new[] { "12.3456", "-1", "1,000", "1.2.3" }, text => Assert.False(util.ValidateInputNumeric(text)));
        }
    }
}
