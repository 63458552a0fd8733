/*
 * Converts quantities of industrial gases between units and checks numbers the user types in. For
 * the six gases in the table, a value passes through pounds: ConvertFromUOMToLb multiplies it by
 * the source unit's ToLb, and ConvertFromLbToUOM multiplies that by the target unit's ToUOM. Each
 * step is rounded to three decimals, and GetResultOther turns the result into text. LNG takes its
 * own path in GetResultLNG, with separate unit keys and factors read from session defaults.
 * GetResult picks the path, and the table built in the utilities constructor is the only state;
 * nothing in the class changes it after construction.
 */
using System;
using iFactr.Core;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;


namespace GasConverter
{
	public class Common
	{
		public Common ()
		{
		}

		/// <summary>
		/// Returns true when the text converts to decimal under the current culture, so whether
		/// "1,5" is accepted depends on the culture. Empty text, values outside decimal's range and
		/// null (the ToString call fails first) all reach the catch and give false. Unlike
		/// ValidateInputNumeric, this accepts signs and group separators.
		/// </summary>
		public static Boolean IsValidNumber (string enteredvalue)
		{
			try {
				Convert.ToDecimal (enteredvalue.ToString ());
				return true;
			} catch {
				return false;
			}
		}

	}

	/// <summary>
	/// Holds the per-gas factor table and the routines that use it; each instance builds its own
	/// copy of the table in the constructor.
	/// </summary>
	public class utilities
	{
		/// <summary>
		/// One entry per gas, found by exact Name; within an entry, factors are found by UOMKey or
		/// by UOM.
		/// </summary>
		private List<Conversion> _conversion;
		public utilities ()
		{
			_conversion = new List<Conversion> ();

			// ToLb is the number of pounds in one unit and ToUOM the number of units in one pound,
			// so each pair multiplies to about 1: for KG, 0.45359 × 2.20462 ≈ 1.0000. Entries are
			// added out of key order, which does no harm because lookups filter by key. Each key
			// 0–9 must still appear once per gas, since a duplicate would be hidden behind the
			// first match.
			var argon = new Conversion { Name = "ARGON" };
			argon.Factors.Add (new ConversionFactor { UOMKey = 0, UOM = "LBS", ToUOM = 1.0000, ToLb = 1.0000 });
			argon.Factors.Add (new ConversionFactor { UOMKey = 1, UOM = "KG", ToUOM = 0.45359, ToLb = 2.20462 });
			argon.Factors.Add (new ConversionFactor { UOMKey = 4, UOM = "LITER", ToUOM = 0.32555, ToLb = 3.07177 });
			argon.Factors.Add (new ConversionFactor { UOMKey = 5, UOM = "GALLON", ToUOM = 0.086, ToLb = 11.628 });
			argon.Factors.Add (new ConversionFactor { UOMKey = 6, UOM = "SCF", ToUOM = 9.67, ToLb = 0.10341 });
			argon.Factors.Add (new ConversionFactor { UOMKey = 8, UOM = "M3", ToUOM = 0.27382, ToLb = 3.65198 });
			argon.Factors.Add (new ConversionFactor { UOMKey = 9, UOM = "NM3", ToUOM = 0.25420, ToLb = 3.93424 });
			// TON, MTON, KG and LBS factors are the same for every gas; only the volume units
			// (LITER, GALLON, SCF, M3, NM3, MMSCF) change from gas to gas.
			argon.Factors.Add (new ConversionFactor { UOMKey = 2, UOM = "TON", ToUOM = 0.0005, ToLb = 2000.0 });
			argon.Factors.Add (new ConversionFactor { UOMKey = 3, UOM = "MTON", ToUOM = 0.00045372, ToLb = 2204 });
			argon.Factors.Add (new ConversionFactor { UOMKey = 7, UOM = "MMSCF", ToUOM = 0.00000967, ToLb = 103413.0 });

			// List order plays no part in lookup. GetResult uppercases the product, so names here
			// must be uppercase and spelled exactly, including the space in "CARBON DIOXIDE".
			_conversion.Add (argon);

			var carbondioxide = new Conversion { Name = "CARBON DIOXIDE" };
			carbondioxide.Factors.Add (new ConversionFactor { UOMKey = 0, UOM = "LBS", ToUOM = 1.0000, ToLb = 1.0000 });
			carbondioxide.Factors.Add (new ConversionFactor { UOMKey = 1, UOM = "KG", ToUOM = 0.45359, ToLb = 2.20462 });
			carbondioxide.Factors.Add (new ConversionFactor { UOMKey = 4, UOM = "LITER", ToUOM = 0.4467, ToLb = 2.23875 });
			carbondioxide.Factors.Add (new ConversionFactor { UOMKey = 5, UOM = "GALLON", ToUOM = 0.118, ToLb = 8.47458 });
			carbondioxide.Factors.Add (new ConversionFactor { UOMKey = 6, UOM = "SCF", ToUOM = 8.741, ToLb = 0.1144 });
			carbondioxide.Factors.Add (new ConversionFactor { UOMKey = 8, UOM = "M3", ToUOM = 0.24752, ToLb = 4.04012 });
			carbondioxide.Factors.Add (new ConversionFactor { UOMKey = 9, UOM = "NM3", ToUOM = 0.2298, ToLb = 4.35237 });
			carbondioxide.Factors.Add (new ConversionFactor { UOMKey = 2, UOM = "TON", ToUOM = 0.0005, ToLb = 2000.0 });
			carbondioxide.Factors.Add (new ConversionFactor { UOMKey = 3, UOM = "MTON", ToUOM = 0.00045372, ToLb = 2204 });
			carbondioxide.Factors.Add (new ConversionFactor { UOMKey = 7, UOM = "MMSCF", ToUOM = 0.000008741, ToLb = 114403.0 });

			_conversion.Add (carbondioxide);

			var helium = new Conversion { Name = "HELIUM" };
			helium.Factors.Add (new ConversionFactor { UOMKey = 0, UOM = "LBS", ToUOM = 1.0000, ToLb = 1.0000 });
			helium.Factors.Add (new ConversionFactor { UOMKey = 1, UOM = "KG", ToUOM = 0.45359, ToLb = 2.20462 });
			helium.Factors.Add (new ConversionFactor { UOMKey = 4, UOM = "LITER", ToUOM = 3.6302, ToLb = 0.27547 });
			helium.Factors.Add (new ConversionFactor { UOMKey = 5, UOM = "GALLON", ToUOM = 0.959, ToLb = 1.04275 });
			helium.Factors.Add (new ConversionFactor { UOMKey = 6, UOM = "SCF", ToUOM = 96.71, ToLb = 0.01034 });
			helium.Factors.Add (new ConversionFactor { UOMKey = 8, UOM = "M3", ToUOM = 2.73852, ToLb = 0.36516 });
			helium.Factors.Add (new ConversionFactor { UOMKey = 9, UOM = "NM3", ToUOM = 2.542, ToLb = 0.39338 });
			helium.Factors.Add (new ConversionFactor { UOMKey = 2, UOM = "TON", ToUOM = 0.0005, ToLb = 2000.0 });
			helium.Factors.Add (new ConversionFactor { UOMKey = 3, UOM = "MTON", ToUOM = 0.00045372, ToLb = 2204 });
			helium.Factors.Add (new ConversionFactor { UOMKey = 7, UOM = "MMSCF", ToUOM = 0.00009671, ToLb = 10340.0 });

			_conversion.Add (helium);

			var hydrogen = new Conversion { Name = "HYDROGEN" };
			hydrogen.Factors.Add (new ConversionFactor { UOMKey = 0, UOM = "LBS", ToUOM = 1.0000, ToLb = 1.0000 });
			hydrogen.Factors.Add (new ConversionFactor { UOMKey = 1, UOM = "KG", ToUOM = 0.45359, ToLb = 2.20462 });
			hydrogen.Factors.Add (new ConversionFactor { UOMKey = 4, UOM = "LITER", ToUOM = 6.4087, ToLb = 0.15604 });
			hydrogen.Factors.Add (new ConversionFactor { UOMKey = 5, UOM = "GALLON", ToUOM = 1.693, ToLb = 0.59067 });
			hydrogen.Factors.Add (new ConversionFactor { UOMKey = 6, UOM = "SCF", ToUOM = 192.0, ToLb = 0.0052083 });
			hydrogen.Factors.Add (new ConversionFactor { UOMKey = 8, UOM = "M3", ToUOM = 5.43683, ToLb = 0.18393 });
			hydrogen.Factors.Add (new ConversionFactor { UOMKey = 9, UOM = "NM3", ToUOM = 5.0468, ToLb = 0.19815 });
			hydrogen.Factors.Add (new ConversionFactor { UOMKey = 2, UOM = "TON", ToUOM = 0.0005, ToLb = 2000.0 });
			hydrogen.Factors.Add (new ConversionFactor { UOMKey = 3, UOM = "MTON", ToUOM = 0.00045372, ToLb = 2204 });
			hydrogen.Factors.Add (new ConversionFactor { UOMKey = 7, UOM = "MMSCF", ToUOM = 0.000192, ToLb = 5208.0 });

			_conversion.Add (hydrogen);

			var nitrogen = new Conversion { Name = "NITROGEN" };
			nitrogen.Factors.Add (new ConversionFactor { UOMKey = 0, UOM = "LBS", ToUOM = 1.0000, ToLb = 1.0000 });
			nitrogen.Factors.Add (new ConversionFactor { UOMKey = 1, UOM = "KG", ToUOM = 0.45359, ToLb = 2.20462 });
			nitrogen.Factors.Add (new ConversionFactor { UOMKey = 4, UOM = "LITER", ToUOM = 0.5602, ToLb = 1.78495 });
			nitrogen.Factors.Add (new ConversionFactor { UOMKey = 5, UOM = "GALLON", ToUOM = 0.148, ToLb = 6.7568 });
			nitrogen.Factors.Add (new ConversionFactor { UOMKey = 6, UOM = "SCF", ToUOM = 13.79, ToLb = 0.072516 });
			nitrogen.Factors.Add (new ConversionFactor { UOMKey = 8, UOM = "M3", ToUOM = 0.39049, ToLb = 2.56089 });
			nitrogen.Factors.Add (new ConversionFactor { UOMKey = 9, UOM = "NM3", ToUOM = 0.3625, ToLb = 2.75882 });
			nitrogen.Factors.Add (new ConversionFactor { UOMKey = 2, UOM = "TON", ToUOM = 0.0005, ToLb = 2000.0 });
			nitrogen.Factors.Add (new ConversionFactor { UOMKey = 3, UOM = "MTON", ToUOM = 0.00045372, ToLb = 2204 });
			nitrogen.Factors.Add (new ConversionFactor { UOMKey = 7, UOM = "MMSCF", ToUOM = 0.00001379, ToLb = 72516.0 });

			_conversion.Add (nitrogen);

			var oxygen = new Conversion { Name = "OXYGEN" };
			oxygen.Factors.Add (new ConversionFactor { UOMKey = 0, UOM = "LBS", ToUOM = 1.0000, ToLb = 1.0000 });
			oxygen.Factors.Add (new ConversionFactor { UOMKey = 1, UOM = "KG", ToUOM = 0.45359, ToLb = 2.20462 });
			oxygen.Factors.Add (new ConversionFactor { UOMKey = 4, UOM = "LITER", ToUOM = 0.3975, ToLb = 2.51592 });
			oxygen.Factors.Add (new ConversionFactor { UOMKey = 5, UOM = "GALLON", ToUOM = 0.105, ToLb = 9.52381 });
			oxygen.Factors.Add (new ConversionFactor { UOMKey = 6, UOM = "SCF", ToUOM = 12.08, ToLb = 0.082781 });
			oxygen.Factors.Add (new ConversionFactor { UOMKey = 8, UOM = "M3", ToUOM = 0.34207, ToLb = 2.9234 });
			oxygen.Factors.Add (new ConversionFactor { UOMKey = 9, UOM = "NM3", ToUOM = 0.3175, ToLb = 3.14935 });
			oxygen.Factors.Add (new ConversionFactor { UOMKey = 2, UOM = "TON", ToUOM = 0.0005, ToLb = 2000.0 });
			oxygen.Factors.Add (new ConversionFactor { UOMKey = 3, UOM = "MTON", ToUOM = 0.00045372, ToLb = 2204 });
			oxygen.Factors.Add (new ConversionFactor { UOMKey = 7, UOM = "MMSCF", ToUOM = 0.00001208, ToLb = 82781 });

			_conversion.Add (oxygen);
		}

		public bool ValidateInputNumeric (string inputString)
		{
			// Accepts an empty string, a bare ".", ".5", "12.", "12.345" and whole numbers of any
			// length, and rejects a fourth decimal place, a sign or a separator. An empty match still
			// has to be handled by the caller before parsing.
			System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex ("^((\\.{0,1}\\d{0,3})|(\\d+\\.{0,1}\\d{0,3}))?$");
			// Rejects "-1" and "1,000", which IsValidNumber accepts; a null input makes IsMatch
			// throw instead of returning false.
			return regex.IsMatch (inputString);
		}

		/// <summary>
		/// Returns formatted text, not a number; with the default convertValue of 1 it shows the
		/// factor for one unit. Only the exact string "LNG" takes the LNG path: "lng" is uppercased
		/// for the gas table, finds no entry there and gives "0.000 ". The same key means different
		/// units on the two paths, for example 4 is LITER for a gas but galUS/day for LNG.
		/// </summary>
		public string GetResult (string product, int convertFrom, int convertTo, double convertValue = 1)
		{
			// LNG converts flow rates, with the session's LNG defaults as UOM does.
			if (product == "LNG")
				return GetResultLNG (convertFrom, convertTo, convertValue, iApp.Session.ContainsKey ("LNGDefaults") ? iApp.Session ["LNGDefaults"] as LNGDefaults : new LNGDefaults ());
			return GetResultOther (product.ToUpper (), convertFrom, convertTo, convertValue);
		}

		/// <summary>
		/// Converts an LNG flow by first reducing the input to an hourly ton figure (CDay) and then
		/// expanding that to the target unit. The second switch mirrors the first, so a unit added
		/// to one needs its inverse in the other. Unknown keys in either switch give 0.
		/// </summary>
		public string GetResultLNG (int convertFrom, int convertTo, double convertValue, LNGDefaults lngDefaults)
		{
			var InValue = convertValue;

			// Fixed factors shared by both switches; each source case uses them with the opposite
			// operations of its target case.
			var Ngal = 7.480519480;
			var Nkg = 2204.622620;
			var CtCmmBTUd = 10.166817;
			var Ntcf = 10.725126596;
			var M3Ton = 28.316846592;
			var Mcf_Ton = 379.484512627173;

			// convert to default values for calcs
			var MW = System.Convert.ToDouble (lngDefaults.MWLNG);
			var UoS = System.Convert.ToDouble (lngDefaults.OnStream);
			var NDensity = System.Convert.ToDouble (lngDefaults.LNGDensity);
			var HV = System.Convert.ToDouble (lngDefaults.LNGHV);
			var dge = System.Convert.ToDouble (lngDefaults.DGE);

			// Example: 48 in key 10 gives CDay 2; target 11 then gives "2.000 " and target 10
			// gives back "48.000 ".
			var CDay = 0.0;

			// Which defaults matter depends on the key. Ton keys 10 and 11 read none and 12 reads
			// UoS. Gallon and m3 keys read NDensity, with the yearly 5 and 8 also reading UoS. Kg
			// keys read dge, HV and MW, with 2 also reading UoS. The mcf, dge and MMBTU keys read
			// MW. UoS, NDensity, HV, dge and MW each divide in some cases, so a zero default gives
			// Infinity or NaN in the text and throws no exception.
			switch (convertFrom) {
			case 10: // ton/day
				CDay = InValue / 24;
				break;
			case 11: // ton/hr
				CDay = InValue * 1;
				break;
			case 12: // ton/year
				CDay = (InValue / UoS) / 24;
				break;
			case 3: // galUS/hr
				CDay = (InValue / Ngal) * NDensity / Nkg / 24;
				break;
			case 4: // galUS/day
				CDay = (InValue / Ngal) * NDensity / Nkg;
				break;
			case 5: // galUS/year
				CDay = (InValue / Ngal) * NDensity / Nkg / 24 / UoS;
				break;
			case 9: // mcf/year
				CDay = InValue * 1000000 / 24 / Mcf_Ton * MW / Nkg;
				break;
			case 16: // dge/day
				CDay = InValue / Ntcf * MW / Nkg;
				break;
			case 15: // dge/hour
				CDay = (InValue / 24) / Ntcf * MW / Nkg;
				break;
			case 14: // MMBTU/Day
				CDay = InValue / CtCmmBTUd * MW / Nkg;
				break;
			case 13: // MMBTU/Hour
				CDay = (InValue / 24) / CtCmmBTUd * MW / Nkg;
				break;
			case 7: // m3/day
				CDay = InValue / M3Ton * NDensity / Nkg;
				break;
			case 6: // m3/hr
				CDay = InValue / M3Ton * NDensity / Nkg / 24;
				break;
			case 8: // m3/yr
				CDay = ((InValue / M3Ton) * NDensity) / Nkg / 24 / UoS;
				break;
			case 1: // kg/day
				CDay = InValue * dge / HV / Mcf_Ton * MW / Nkg;
				break;
			case 0: // kg/hr
				CDay = InValue * dge / HV / Mcf_Ton * MW / Nkg / 24;
				break;
			case 2: // kg/yr
				CDay = InValue * dge / HV / Mcf_Ton * MW / Nkg / 24 / UoS;
				break;	
			default:
				CDay = 0;
				break;
			}
			var ValueToConvert = 0.0;
			switch (convertTo) {
			case 10:    // ton/day
				ValueToConvert = CDay * 24;
				break;
			case 11:    // ton/hr
				ValueToConvert = CDay * 1;
				break;
			case 12:    // ton/year
				ValueToConvert = (CDay * UoS) * 24;
				break;
			case 3: // galUS/hr
				ValueToConvert = (CDay * Ngal / NDensity * Nkg) * 24;
				break;
			case 4: // galUS/day
				ValueToConvert = (CDay * Ngal / NDensity * Nkg);
				break;
			case 5: // galUS/year
				ValueToConvert = ((CDay * Ngal / NDensity * Nkg) * 24 * UoS);
				break;
			case 9: // mcf/year
				ValueToConvert = CDay / 1000000 * 24 * Mcf_Ton / MW * Nkg;
				break;
			case 16: // dge/day
				ValueToConvert = CDay * Ntcf / MW * Nkg;
				break;
			case 15: // dge/hour
				ValueToConvert = (CDay * 24) * Ntcf / MW * Nkg;
				break;
			case 14: // MMBTU/Day
				ValueToConvert = CDay * CtCmmBTUd / MW * Nkg;
				break;
			case 13: // MMBTU/Hour
				ValueToConvert = (CDay * 24) * CtCmmBTUd / MW * Nkg;
				break;
			case 7: // m3/day
				ValueToConvert = CDay * M3Ton / NDensity * Nkg;
				break;
			case 6: // m3/hr
				ValueToConvert = (CDay * M3Ton / NDensity * Nkg) * 24;
				break;
			case 8: // m3/yr
				ValueToConvert = (CDay * M3Ton / NDensity * Nkg) * 24 * UoS;
				break;
			case 1: // kg/day
				ValueToConvert = CDay / dge * HV * Mcf_Ton / MW * Nkg;
				break;
			case 0: // kg/hr
				ValueToConvert = (CDay / dge * HV * Mcf_Ton / MW * Nkg) * 24;
				break;
			case 2: // kg/yr
				ValueToConvert = ((CDay / dge * HV * Mcf_Ton / MW * Nkg) * 24) * UoS;
				break;
			default:
				ValueToConvert = 0;
				break;
			}

			// N3 follows the current culture, so 1234.5 shows as "1,234.500 " in en-US; the
			// trailing space is part of the returned text.
			return string.Format ("{0:N3} ", ValueToConvert);
		}

		/// <summary>
		/// Matches units by UOM name such as "KG", compared case-sensitively, and unlike the int
		/// overload it puts a tab before the text.
		/// </summary>
		public string GetResultOther (string productName, string convertFrom, string convertTo, double convertValue)
		{
			double toLb = ConvertFromUOMToLb (productName, convertFrom, convertValue);
			return string.Format ("\t{0:N3} ", ConvertFromLbToUOM (productName, convertTo, toLb));
		}

		/// <summary>
		/// Rounds twice. Argon 10 KG gives 10 × 2.20462 = 22.0462, rounded to 22.046 lb, then × 1.0
		/// for LBS, returned as "22.046 ". Because the pound figure is rounded first, an input
		/// worth less than 0.0005 lb becomes 0 before the target factor is applied.
		/// </summary>
		public string GetResultOther (string productName, int convertFrom, int convertTo, double convertValue)
		{
			double toLb = ConvertFromUOMToLb (productName, convertFrom, convertValue);
			return string.Format ("{0:N3} ", ConvertFromLbToUOM (productName, convertTo, toLb));
		}

		/// <summary>
		/// Finds the gas by exact Name and the factor by UOMKey. If either is missing, First
		/// throws, the empty catch swallows it and the result is 0, which looks the same as a real
		/// zero.
		/// </summary>
		public double ConvertFromLbToUOM (string productName, int convertTo, double convertValue)
		{
			double result = 0;
			try {
				// Rounds to three decimals by multiplying by 1000, calling Math.Round and dividing
				// by 1000; Math.Round's default rounds an exact half to the even neighbour.
				result = Math.Round (convertValue * _conversion.Where (c => c.Name == productName).First ().Factors.Where (f => f.UOMKey == convertTo).First ().ToUOM * 1000) / 1000;
			} catch {

			}
			return result;
		}

		/// <summary>
		/// The same lookup and rounding as ConvertFromLbToUOM, but it uses ToLb so the result is in
		/// pounds.
		/// </summary>
		public double ConvertFromUOMToLb (string productName, int convertFrom, double convertValue)
		{
			double result = 0;
			try {
				result = Math.Round (convertValue * _conversion.Where (c => c.Name == productName).First ().Factors.Where (f => f.UOMKey == convertFrom).First ().ToLb * 1000) / 1000;
			} catch {

			}
			return result;
		}

		/// <summary>
		/// Same as the int version but looked up by UOM name, so an unknown or wrongly cased name
		/// also gives 0.
		/// </summary>
		public double ConvertFromLbToUOM (string productName, string convertTo, double convertValue)
		{
			double result = 0;
			try {
				result = Math.Round (convertValue * _conversion.Where (c => c.Name == productName).First ().Factors.Where (f => f.UOM == convertTo).First ().ToUOM * 1000) / 1000;
			} catch {

			}
			return result;
		}

		public double ConvertFromUOMToLb (string productName, string convertFrom, double convertValue)
		{
			double result = 0;
			try {
				result = Math.Round (convertValue * _conversion.Where (c => c.Name == productName).First ().Factors.Where (f => f.UOM == convertFrom).First ().ToLb * 1000) / 1000;
			} catch {

			}
			return result;
		}
	}

	/// <summary>
	/// One gas and its unit factors; the constructor creates an empty Factors list so Add can be
	/// called right after initialization.
	/// </summary>
	public class Conversion
	{
		public Conversion ()
		{
			Factors = new List<ConversionFactor> ();
		}

		public string Name { get; set; }

		public List<ConversionFactor> Factors { get; set; }
	}

	/// <summary>
	/// One unit's pair of factors for a gas. The int overloads search by UOMKey and the string
	/// overloads by UOM.
	/// </summary>
	public class ConversionFactor
	{
		public ConversionFactor ()
		{
		}

		public int UOMKey { get; set; }

		public string UOM { get; set; }

		public double ToLb { get; set; }

		public double ToUOM { get; set; }
	}
}
