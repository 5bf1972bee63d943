/*
 * Converts between text and numbers, booleans, dates, versions, GUIDs, enums and fonts, and every
 * call resolves its culture through GetProvider, so a null provider means the current culture at
 * the moment of the call. No parse throws: each failure becomes a neutral value, which is 0 for
 * numbers, false, DateTime.MinValue, a 0.0 Version, Guid.Empty, null for enums and ChangeType, or
 * a fixed fallback font. String overloads use TryParse with fixed NumberStyles, and object
 * overloads go through System.Convert inside try/catch. The IC variants only fix the invariant
 * culture and then delegate. The public format fields are read on every call, so changing one
 * changes all later output.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace Framework.Utils
{
    #region CConversion
    /// <summary>
    /// Klasse zur Umwandlung von beliebigen Objekten in andere Objekte mit Zusatzfunktionen.
    /// </summary>
    public static class CConversion
    {
        /// <summary>
        /// Gibt den angegebenen IFormatProvider zurück. Sollte Provider null sein
        /// so wird statt dessen CultureInfo.CurrentCulture zurückgegeben.
        /// </summary>
        public static IFormatProvider GetProvider(IFormatProvider Provider)
        {
            // CultureInfo.CurrentCulture is read on every call and not cached, so a null provider
            // follows the calling thread's culture at that moment; if the thread culture changes
            // between two conversions, the two results can use different separators.
            if (Provider == null) { return CultureInfo.CurrentCulture; }
            // Any non-null provider is returned unchanged, and nothing checks that it supplies the
            // number or date format the caller needs.
            return Provider;
        }

        /// <summary>
        /// Formatstring für Währungen mit 4 Nachkommastellen.
        /// </summary>
        public static string ForeignCurrencyFormat = "#,##0.0000";

        /// <summary>
        /// Formatstring für Währungen mit 0 Nachkommastellen.
        /// </summary>
        public static string CurrencyFormat = "#,##0";

        /// <summary>
        /// Formatstring für double mit 2 Nachkommastellen.
        /// </summary>
        public static string DoubleFormat = "##0.00";

        /// <summary>
        /// Formatstring für float mit 2 Nachkommastellen.
        /// </summary>
        public static string FloatFormat = "##0.00";

        #region to String

        /// <summary>
        /// Konvertiert einen int zu einem string.
        /// </summary>
        /// <param name="Value">Der zu konvertierende Wert.</param>
        /// <returns>Gibt einen string zurück.</returns>
        public static string ToString(int Value)
        {
            // Formats with the current thread culture implicitly rather than through GetProvider,
            // so there is no provider overload; for an int only the negative sign can vary, and no
            // group separators are added, so 12345 gives "12345".
            string result = Value.ToString();
            return result;
        }

        /// <summary>
        /// Konvertiert einen decimal zu einem string unter Berücksichtigung des Formatproviders.
        /// </summary>
        /// <param name="Value">Der zu konvertierende Wert.</param>
        /// <param name="Provider">Der verwendete FormatProvider oder Nothing um CultureInfo.CurrentCulture zu verwenden.</param>
        /// <returns>Der konvertierte string.</returns>
        public static string ToString(decimal Value, IFormatProvider Provider = null)
        {
            // General format with no fixed decimals, so the provider only decides the decimal
            // separator: 1234.5m gives "1234.5" with the invariant culture and "1234,5" with a
            // German culture, and the stored scale is kept, so 1.50m gives "1.50".
            return Value.ToString(GetProvider(Provider));
        }

        /// <summary>
        /// Konvertiert einen decimal zu einem string unter Berücksichtigung des invarianten Formatproviders.
        /// </summary>
        /// <param name="Value">Der zu konvertierende Wert.</param>
        /// <returns>Der konvertierte string.</returns>
        public static string ToStringIC(decimal Value)
        {
            // The invariant culture always gives a dot as decimal separator, which ToDecimalIC
            // reads back; 2.5m gives "2.5" on any machine.
            return ToString(Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Konvertiert einen decimal zu einem string unter Berücksichtigung des Formatproviders und des Currencyformats.
        /// </summary>
        /// <param name="Value">Der zu konvertierende Wert.</param>
        /// <param name="Provider">Der verwendete FormatProvider oder Nothing um CultureInfo.CurrentCulture zu verwenden.</param>
        /// <returns>Der konvertierte string.</returns>
        public static string ToCurrencyString(decimal Value, IFormatProvider Provider = null)
        {
            // Uses the shared CurrencyFormat field, which is public and mutable, so assigning it
            // changes every later call in the process. With the default "#,##0" the value is
            // rounded to a whole number and grouped: 1234.56m gives "1,235" with the invariant
            // culture and "1.235" with a German culture.
            return Value.ToString(CurrencyFormat, GetProvider(Provider));
        }

        /// <summary>
        /// Konvertiert einen decimal zu einem string unter Berücksichtigung des Formatproviders und des ForeignCurrencyFormats.
        /// </summary>
        /// <param name="Value">Der zu konvertierende Wert.</param>
        /// <param name="Provider">Der verwendete FormatProvider oder Nothing um CultureInfo.CurrentCulture zu verwenden.</param>
        /// <returns>Der konvertierte string.</returns>
        public static string ToForeignCurrencyString(decimal Value, IFormatProvider Provider = null)
        {
            // Works like ToCurrencyString but uses ForeignCurrencyFormat, which by default gives
            // four fixed decimals with grouping: 1234.5m gives "1,234.5000" with the invariant
            // culture, and 0.12345m rounds to "0.1235".
            return Value.ToString(ForeignCurrencyFormat, GetProvider(Provider));
        }

        /// <summary>
        /// Konvertiert einen float zu einem string unter Berücksichtigung des Formatproviders.
        /// </summary>
        /// <param name="Value">Der zu konvertierende Wert.</param>
        /// <param name="Provider">Der verwendete FormatProvider oder Nothing um CultureInfo.CurrentCulture zu verwenden.</param>
        /// <returns>Der konvertierte string.</returns>
        public static string ToString(float Value, IFormatProvider Provider = null)
        {
            // On .NET Framework the general format for float keeps about seven significant digits,
            // so 1f/3f prints as "0.3333333" with the provider's separator.
            return Value.ToString(GetProvider(Provider));
        }

        /// <summary>
        /// Konvertiert einen float zu einem string unter Berücksichtigung des invarianten Formatproviders.
        /// </summary>
        /// <param name="Value">Der zu konvertierende Wert.</param>
        /// <returns>Der konvertierte string.</returns>
        public static string ToStringIC(float Value)
        {
            // Invariant output pairs with ToFloatIC, so a stored value reads back the same way
            // whatever the user's culture is.
            return ToString(Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Konvertiert einen float zu einem string unter Berücksichtigung des Formatproviders und des Floatformats.
        /// </summary>
        /// <param name="Value">Der zu konvertierende Wert.</param>
        /// <param name="Provider">Der verwendete FormatProvider oder Nothing um CultureInfo.CurrentCulture zu verwenden.</param>
        /// <returns>Der konvertierte string.</returns>
        public static string ToFloatString(float Value, IFormatProvider Provider = null)
        {
            // Uses the shared FloatFormat, which by default gives at least one integer digit,
            // exactly two decimals and no grouping: 3.14159f gives "3.14", 0.5f gives "0.50" and
            // 12345.678f gives "12345.68".
            return Value.ToString(FloatFormat, GetProvider(Provider));
        }

        /// <summary>
        /// Konvertiert einen double zu einem string unter Berücksichtigung des Formatproviders.
        /// </summary>
        /// <param name="Value">Der zu konvertierende Wert.</param>
        /// <param name="Provider">Der verwendete FormatProvider oder Nothing um CultureInfo.CurrentCulture zu verwenden.</param>
        /// <returns>Der konvertierte string.</returns>
        public static string ToString(double Value, IFormatProvider Provider = null)
        {
            // On .NET Framework the general format for double keeps 15 significant digits, so 0.1
            // + 0.2 prints as "0.3" with the current culture's separator.
            return Value.ToString(GetProvider(Provider));
        }

        /// <summary>
        /// Konvertiert einen double zu einem string unter Berücksichtigung des invarianten Formatproviders.
        /// </summary>
        /// <param name="Value">Der zu konvertierende Wert.</param>
        /// <returns>Der konvertierte string.</returns>
        public static string ToStringIC(double Value)
        {
            return ToString(Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Konvertiert einen double zu einem string unter Berücksichtigung des Formatproviders und des Doubleformats.
        /// </summary>
        /// <param name="Value">Der zu konvertierende Wert.</param>
        /// <param name="Provider">Der verwendete FormatProvider oder Nothing um CultureInfo.CurrentCulture zu verwenden.</param>
        /// <returns>Der konvertierte string.</returns>
        public static string ToDoubleString(double Value, IFormatProvider Provider = null)
        {
            // Uses the shared DoubleFormat, which by default gives two fixed decimals and no
            // grouping: 1234.5 gives "1234.50" and 0.126 gives "0.13".
            return Value.ToString(DoubleFormat, GetProvider(Provider));
        }

        /// <summary>
        /// Konvertiert einen boolean zu einem string.
        /// </summary>
        /// <param name="Value">Der zu konvertierende boolean.</param>
        /// <returns>Der konvertierte string.</returns>
        public static string ToString(bool Value)
        {
            // Writes true as "1" and false as "0", not as "True" or "False". To read these back,
            // pass the text as an object to ToBoolean, which goes through ToInt; the string
            // overload of ToBoolean only accepts "True" or "False".
            return Convert.ToString(Convert.ToInt32(Value));
        }

        /// <summary>
        /// Konvertiert einen Font zu einem string.
        /// </summary>
        /// <param name="Value">Der zu konvertierende Font.</param>
        /// <returns>Der konvertierte string.</returns>
        public static string ToString(Font Value)
        {
            // Builds six fields separated by semicolons, in the order ToFont reads them: family
            // name, size, style, unit, GDI charset as a number, and the vertical-font flag as True
            // or False. The size uses the invariant culture, so the text does not depend on the
            // machine. A combined style prints as "Bold, Italic", which has no semicolon and
            // parses back as flags, so an 8.25 point bold font ends in "8.25;Bold;Point;" followed
            // by the charset and flag.
            return Value.FontFamily.Name + ";" +
                    Value.Size.ToString(CultureInfo.InvariantCulture) + ";" +
                    Value.Style.ToString() + ";" +
                    Value.Unit.ToString() + ";" +
                    Value.GdiCharSet.ToString() + ";" +
                    Value.GdiVerticalFont.ToString();
        }

        #endregion

        #region to Byte
        /// <summary>
        /// Konvertiert einen string zu einem byte mit Berücksichtigung des Formats.
        /// </summary>
        /// <param name="Value">Der zu konvertierende string.</param>
        /// <param name="Provider">Der verwendete Provider.</param>
        /// <returns>Das konvertierte Ergebnis oder 0 falls die konvertierung nicht möglich ist.</returns>
        public static byte ToByte(string Value, IFormatProvider Provider = null)
        {
            byte result;
            // The return value of TryParse is ignored; on failure TryParse sets result to 0, so
            // malformed, empty, null, negative or out-of-range text all give 0, e.g. "300" or
            // "-1". NumberStyles.Integer allows surrounding whitespace and a sign but no group
            // separators or decimals, so "1,0" also gives 0.
            byte.TryParse(Value, NumberStyles.Integer, GetProvider(Provider), out result);
            return result;
        }

        /// <summary>
        /// Konvertiert ein Object zu einem byte mit Berücksichtigung des Formats.
        /// </summary>
        /// <param name="Value">Das zu konvertierende Object.</param>
        /// <param name="Provider">Der verwendete Provider.</param>
        /// <returns>Das konvertierte Ergebnis oder 0 falls die konvertierung nicht möglich ist.</returns>
        public static byte ToByte(object Value, IFormatProvider Provider = null)
        {
            try
            {
                // Convert.ToByte accepts any IConvertible: strings are parsed with the provider,
                // floating values round to nearest with ties to even (2.5 gives 2, 3.5 gives 4),
                // and null gives 0.
                return Convert.ToByte(Value, GetProvider(Provider));
            }
            catch
            {
                // Overflow, format and cast failures all become 0, so 256, "abc" and an object
                // without IConvertible cannot be told apart from a real 0.
                return 0;
            }
        }
        #endregion

        #region to Short

        /// <summary>
        /// Konvertiert einen string zu einem short mit Berücksichtigung des Formats.
        /// </summary>
        /// <param name="Value">Der zu konvertierende string.</param>
        /// <param name="Provider">Der verwendete Provider.</param>
        /// <returns>Das konvertierte Ergebnis oder 0 falls die konvertierung nicht möglich ist.</returns>
        public static short ToShort(string Value, IFormatProvider Provider = null)
        {
            short result;
            // Same failure rule as ToByte: text outside -32768..32767, or text that is not a plain
            // integer, leaves result at its default 0.
            short.TryParse(Value, NumberStyles.Integer, GetProvider(Provider), out result);
            return result;
        }

        /// <summary>
        /// Konvertiert ein Object zu einem short mit Berücksichtigung des Formats.
        /// </summary>
        /// <param name="Value">Das zu konvertierende Object.</param>
        /// <param name="Provider">Der verwendete Provider.</param>
        /// <returns>Das konvertierte Ergebnis oder 0 falls die konvertierung nicht möglich ist.</returns>
        public static short ToShort(object Value, IFormatProvider Provider = null)
        {
            try
            {
                // Fractional inputs round to even as in the other object overloads, so 12.5
                // becomes 12; values beyond the short range throw OverflowException, which the
                // catch turns into 0.
                return Convert.ToInt16(Value, GetProvider(Provider));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Konvertiert einen string zu einem unsigned short mit Berücksichtigung des Formats.
        /// </summary>
        /// <param name="Value">Der zu konvertierende string.</param>
        /// <param name="Provider">Der verwendete Provider.</param>
        /// <returns>Das konvertierte Ergebnis oder 0 falls die konvertierung nicht möglich ist.</returns>
        public static ushort ToUShort(string Value, IFormatProvider Provider = null)
        {
            ushort result;
            // Negative text fails for ushort, so "-5" gives 0, the same as any other failure;
            // values up to 65535 parse.
            ushort.TryParse(Value, NumberStyles.Integer, GetProvider(Provider), out result);
            return result;
        }

        /// <summary>
        /// Konvertiert ein Object zu einem unsigned short mit Berücksichtigung des Formats.
        /// </summary>
        /// <param name="Value">Das zu konvertierende Object.</param>
        /// <param name="Provider">Der verwendete Provider.</param>
        /// <returns>Das konvertierte Ergebnis oder 0 falls die konvertierung nicht möglich ist.</returns>
        public static ushort ToUShort(object Value, IFormatProvider Provider = null)
        {
            try
            {
                // A negative number such as -1 overflows the unsigned range and comes back as 0
                // from the catch; it does not wrap to 65535.
                return Convert.ToUInt16(Value, GetProvider(Provider));
            }
            catch
            {
                return 0;
            }
        }

        #endregion

        #region to Int

        /// <summary>
        /// Konvertiert einen boolean zu einem Int (1 bzw. 0)
        /// </summary>
        /// <param name="Value">Der zu konvertierende boolean.</param>
        /// <returns>1 wenn Value true ist, ansonsten 0.</returns>
        public static int ToInt(bool Value)
        {
            // Convert.ToInt32 maps true to 1 and false to 0; ToString(bool) relies on the same
            // mapping.
            return Convert.ToInt32(Value);
        }

        /// <summary>
        /// Konvertiert einen string zu einem int mit Berücksichtigung des Formats.
        /// </summary>
        /// <param name="Value">Der zu konvertierende string.</param>
        /// <param name="Provider">Der verwendete Provider.</param>
        /// <returns>Das konvertierte Ergebnis oder 0 falls die konvertierung nicht möglich ist.</returns>
        public static int ToInt(string Value, IFormatProvider Provider = null)
        {
            int result;
            // NumberStyles.Integer rejects decimals and group separators, so "12.0" and "1,000"
            // both give 0 while " -42 " gives -42; null, empty text and values beyond the int
            // range also give 0.
            int.TryParse(Value, NumberStyles.Integer, GetProvider(Provider), out result);
            return result;
        }

        /// <summary>
        /// Konvertiert ein Object zu einem int mit Berücksichtigung des Formats.
        /// </summary>
        /// <param name="Value">Das zu konvertierende Object.</param>
        /// <param name="Provider">Der verwendete Provider.</param>
        /// <returns>Das konvertierte Ergebnis oder 0 falls die konvertierung nicht möglich ist.</returns>
        public static int ToInt(object Value, IFormatProvider Provider = null)
        {
            try
            {
                // ToBoolean(object) calls this overload, so its rounding and its 0-on-failure rule
                // also decide boolean results; 0.4 rounds to 0 and 1.6 rounds to 2.
                return Convert.ToInt32(Value, GetProvider(Provider));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Konvertiert einen string zu einem unsigned int mit Berücksichtigung des Formats.
        /// </summary>
        /// <param name="Value">Der zu konvertierende string.</param>
        /// <param name="Provider">Der verwendete Provider.</param>
        /// <returns>Das konvertierte Ergebnis oder 0 falls die konvertierung nicht möglich ist.</returns>
        public static uint ToUInt(string Value, IFormatProvider Provider = null)
        {
            uint result;
            // Unsigned parse: a leading minus on a non-zero value fails and gives 0; values up to
            // 4294967295 are accepted.
            uint.TryParse(Value, NumberStyles.Integer, GetProvider(Provider), out result);
            return result;
        }

        /// <summary>
        /// Konvertiert ein Object zu einem unsigned int mit Berücksichtigung des Formats.
        /// </summary>
        /// <param name="Value">Das zu konvertierende Object.</param>
        /// <param name="Provider">Der verwendete Provider.</param>
        /// <returns>Das konvertierte Ergebnis oder 0 falls die konvertierung nicht möglich ist.</returns>
        public static uint ToUInt(object Value, IFormatProvider Provider = null)
        {
            try
            {
                // Negative and fractional inputs follow Convert: -3 overflows into the catch and
                // returns 0, while 2.5 rounds to 2.
                return Convert.ToUInt32(Value, GetProvider(Provider));
            }
            catch
            {
                return 0;
            }
        }
        #endregion

        #region to Long

        /// <summary>
        /// Konvertiert einen string zu einem long mit Berücksichtigung des Formats.
        /// </summary>
        /// <param name="Value">Der zu konvertierende string.</param>
        /// <param name="Provider">Der verwendete Provider.</param>
        /// <returns>Das konvertierte Ergebnis oder 0 falls die konvertierung nicht möglich ist.</returns>
        public static long ToLong(string Value, IFormatProvider Provider = null)
        {
            long result;
            // Text must be a plain integer within the long range; anything else, including
            // "9223372036854775808", leaves 0.
            long.TryParse(Value, NumberStyles.Integer, GetProvider(Provider), out result);
            return result;
        }

        /// <summary>
        /// Konvertiert ein Object zu einem long mit Berücksichtigung des Formats.
        /// </summary>
        /// <param name="Value">Das zu konvertierende Object.</param>
        /// <param name="Provider">Der verwendete Provider.</param>
        /// <returns>Das konvertierte Ergebnis oder 0 falls die konvertierung nicht möglich ist.</returns>
        public static long ToLong(object Value, IFormatProvider Provider = null)
        {
            try
            {
                // A double outside the long range, or NaN, throws OverflowException and is
                // returned as 0.
                return Convert.ToInt64(Value, GetProvider(Provider));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Konvertiert einen string zu einem unsigned long mit Berücksichtigung des Formats.
        /// </summary>
        /// <param name="Value">Der zu konvertierende string.</param>
        /// <param name="Provider">Der verwendete Provider.</param>
        /// <returns>Das konvertierte Ergebnis oder 0 falls die konvertierung nicht möglich ist.</returns>
        public static ulong ToULong(string Value, IFormatProvider Provider = null)
        {
            ulong result;
            // Accepts values up to 18446744073709551615; a minus sign on a non-zero value fails
            // and gives 0.
            ulong.TryParse(Value, NumberStyles.Integer, GetProvider(Provider), out result);
            return result;
        }

        /// <summary>
        /// Konvertiert ein Object zu einem unsigned long mit Berücksichtigung des Formats.
        /// </summary>
        /// <param name="Value">Das zu konvertierende Object.</param>
        /// <param name="Provider">Der verwendete Provider.</param>
        /// <returns>Das konvertierte Ergebnis oder 0 falls die konvertierung nicht möglich ist.</returns>
        public static ulong ToULong(object Value, IFormatProvider Provider = null)
        {
            try
            {
                // Negative inputs overflow the unsigned type and come back as 0 from the catch.
                return Convert.ToUInt64(Value, GetProvider(Provider));
            }
            catch
            {
                return 0;
            }
        }
        #endregion

        #region to Boolean
        /// <summary>
        /// Konvertiert einen string zu einem boolean.
        /// </summary>
        /// <param name="Value">Der zu konvertierende string.</param>
        /// <returns>Das konvertierte Ergebnis oder false falls die konvertierung nicht möglich ist.</returns>
        public static bool ToBoolean(string Value)
        {
            bool result;
            // bool.TryParse accepts only "True" or "False", in any letter case and with
            // surrounding whitespace, so "1", "yes", null and empty text all give false.
            bool.TryParse(Value, out result);
            return result;
        }

        /// <summary>
        /// Konvertiert ein Object zu einem boolean.
        /// </summary>
        /// <param name="Value">Das zu konvertierende Object.</param>
        /// <returns>Das konvertierte Ergebnis oder false falls die konvertierung nicht möglich ist.</returns>
        public static bool ToBoolean(object Value)
        {
            try
            {
                // The object first goes through ToInt(object), and any non-zero int means true: 1
                // and "1" give true, 0.4 rounds to 0 and gives false, and a true bool becomes 1
                // and stays true. Text such as "True" cannot convert to an int, so ToInt returns 0
                // and the result is false.
                return Convert.ToBoolean(ToInt(Value));
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region to Float/Double/Decimal
        /// <summary>
        /// Konvertiert einen string unter Berücksichtigung des Formatproviders zu einem float.
        /// </summary>
        /// <param name="Value">Der zu konvertierende string.</param>
        /// <param name="Provider">Der verwendete FormatProvider.</param>
        /// <returns>Das konvertierte Ergebnis oder 0 falls die konvertierung nicht möglich ist.</returns>
        public static float ToFloat(string Value, IFormatProvider Provider = null)
        {
            float result;
            // NumberStyles.Float allows whitespace, a sign, one decimal separator of the provider
            // and an exponent, but no group separators: "1.5e3" gives 1500 with the invariant
            // culture, while "1,5" gives 1.5 with a German culture and 0 with the invariant one.
            float.TryParse(Value, NumberStyles.Float, GetProvider(Provider), out result);
            return result;
        }

        /// <summary>
        /// Konvertiert ein Object zu einem float mit Berücksichtigung des Formats.
        /// </summary>
        /// <param name="Value">Das zu konvertierende Object.</param>
        /// <param name="Provider">Der verwendete Provider.</param>
        /// <returns>Das konvertierte Ergebnis oder 0 falls die konvertierung nicht möglich ist.</returns>
        public static float ToFloat(object Value, IFormatProvider Provider = null)
        {
            try
            {
                // Convert.ToSingle narrows a double to the nearest float; strings are parsed with
                // the provider, and null gives 0.
                return Convert.ToSingle(Value, GetProvider(Provider));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Konvertiert einen string unter Berücksichtigung des invarianten Formatproviders zu einem float.
        /// </summary>
        /// <param name="Value">Der zu konvertierende string.</param>
        /// <returns>Das konvertierte Ergebnis oder 0 falls die konvertierung nicht möglich ist.</returns>
        public static float ToFloatIC(string Value)
        {
            // Fixes the invariant culture for reading text written by ToStringIC(float), so a dot
            // is always the decimal separator.
            return ToFloat(Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Konvertiert einen string unter Berücksichtigung des Formatproviders zu einem double.
        /// </summary>
        /// <param name="Value">Der zu konvertierende string.</param>
        /// <param name="Provider">Der verwendete FormatProvider.</param>
        /// <returns>Das konvertierte Ergebnis oder 0 falls die konvertierung nicht möglich ist.</returns>
        public static double ToDouble(string Value, IFormatProvider Provider = null)
        {
            double result;
            // Same NumberStyles.Float rules as ToFloat: exponents are allowed, group separators
            // are not. A failed parse leaves 0, so "abc" and "0" give the same result.
            double.TryParse(Value, NumberStyles.Float, GetProvider(Provider), out result);
            return result;
        }

        /// <summary>
        /// Konvertiert ein Object zu einem double mit Berücksichtigung des Formats.
        /// </summary>
        /// <param name="Value">Das zu konvertierende Object.</param>
        /// <param name="Provider">Der verwendete Provider.</param>
        /// <returns>Das konvertierte Ergebnis oder 0 falls die konvertierung nicht möglich ist.</returns>
        public static double ToDouble(object Value, IFormatProvider Provider = null)
        {
            try
            {
                // Numeric objects widen exactly, strings use the provider, and null gives 0; an
                // object that cannot convert is caught and returns 0.
                return Convert.ToDouble(Value, GetProvider(Provider));
            }
            catch
            {
                return 0f;
            }
        }

        /// <summary>
        /// Konvertiert einen string unter Berücksichtigung des invarianten Formatproviders zu einem double.
        /// </summary>
        /// <param name="Value">Der zu konvertierende string.</param>
        /// <returns>Das konvertierte Ergebnis oder 0 falls die konvertierung nicht möglich ist.</returns>
        public static double ToDoubleIC(this string Value)
        {
            return ToDouble(Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Konvertiert einen string unter Berücksichtigung des Formatproviders zu einem decimal.
        /// </summary>
        /// <param name="Value">Der zu konvertierende string.</param>
        /// <param name="Provider">Der verwendete FormatProvider.</param>
        /// <returns>Das konvertierte Ergebnis oder 0 falls die konvertierung nicht möglich ist.</returns>
        public static decimal ToDecimal(string Value, IFormatProvider Provider = null)
        {
            decimal result;
            // Parses into decimal with NumberStyles.Float, so an exponent is accepted ("1.5e2"
            // gives 150), but values beyond about 7.9e28 fail and give 0.
            decimal.TryParse(Value, NumberStyles.Float, GetProvider(Provider), out result);
            return result;
        }

        /// <summary>
        /// Konvertiert ein Object zu einem decimal mit Berücksichtigung des Formats.
        /// </summary>
        /// <param name="Value">Das zu konvertierende Object.</param>
        /// <param name="Provider">Der verwendete Provider.</param>
        /// <returns>Das konvertierte Ergebnis oder 0 falls die konvertierung nicht möglich ist.</returns>
        public static decimal ToDecimal(object Value, IFormatProvider Provider = null)
        {
            try
            {
                // Convert.ToDecimal from a double keeps at most 15 significant digits, and NaN or
                // infinity throw OverflowException, which the catch returns as 0.
                return Convert.ToDecimal(Value, GetProvider(Provider));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Konvertiert einen string unter Berücksichtigung des invarianten Formatproviders zu einem decimal.
        /// </summary>
        /// <param name="Value">Der zu konvertierende string.</param>
        /// <returns>Das konvertierte Ergebnis oder 0 falls die konvertierung nicht möglich ist.</returns>
        public static decimal ToDecimalIC(string Value)
        {
            // Invariant counterpart for reading decimal text written by ToStringIC(decimal).
            return ToDecimal(Value, CultureInfo.InvariantCulture);
        }
        #endregion

        #region to DateTime

        /// <summary>
        /// Konvertiert einen string zu einem DateTime mit Berücksichtigung des Formats.
        /// </summary>
        /// <param name="Value">Der zu konvertierende string.</param>
        /// <param name="Provider">Der verwendete Provider.</param>
        /// <returns>Das konvertierte Ergebnis oder DateTime.MinValue falls die konvertierung nicht möglich ist.</returns>
        public static DateTime ToDateTime(string Value, IFormatProvider Provider = null)
        {
            DateTime result;
            // The provider decides whether day or month comes first in the text; a failed parse
            // leaves DateTime.MinValue, which callers cannot tell apart from a parsed minimum
            // value.
            DateTime.TryParse(Value, GetProvider(Provider), DateTimeStyles.None, out result);
            return result;
        }

        /// <summary>
        /// Konvertiert einen string zu einem DateTime mit 'InvariantCulture'.
        /// </summary>
        /// <param name="Value">Der zu konvertierende string.</param>
        /// <returns>Das konvertierte Ergebnis oder DateTime.MinValue falls die konvertierung nicht möglich ist.</returns>
        public static DateTime ToDateTimeIC(string Value)
        {
            // The invariant culture's short date pattern puts the month before the day, so text
            // written by a culture that puts the day first can be read with the two fields
            // swapped, or fail and give MinValue.
            return ToDateTime(Value, CultureInfo.InvariantCulture);
        }
        #endregion

        #region to Version

        /// <summary>
        /// Konvertiert einen string zu einer Version.
        /// </summary>
        /// <param name="Value">Der zu konvertierende string.</param>
        /// <returns>Das konvertierte Ergebnis oder die 0.0 Version falls die konvertierung nicht möglich ist.</returns>
        public static Version ToVersion(string Value)
        {
            Version result;
            Version.TryParse(Value, out result);
            // TryParse leaves null on failure, so a 0.0 Version is returned instead of null. The
            // text needs at least major and minor parts, so "1" gives 0.0 while "1.2.3" keeps all
            // three parts.
            return result ?? new Version();
        }
        #endregion

        #region to Guid

        /// <summary>
        /// Konvertiert einen string zu einer Guid.
        /// </summary>
        /// <param name="Value">Der zu konvertierende string.</param>
        /// <returns>Das konvertierte Ergebnis oder Guid.Empty falls die konvertierung nicht möglich ist.</returns>
        public static Guid ToGuid(string Value)
        {
            Guid result;
            // A failed parse leaves Guid.Empty, so bad text cannot be told apart from text that
            // spells out the empty GUID; all standard Guid string formats are accepted.
            Guid.TryParse(Value, out result);
            return result;
        }
        #endregion

        #region to Enum

        /// <summary>
        /// Konvertiert einen string zu einem Enum.
        /// </summary>
        /// <param name="Value">Der zu konvertierende string.</param>
        /// <param name="Type">Der Type des gewünschten Enums.</param>
        /// <returns>Das konvertierte Ergebnis oder null falls die konvertierung nicht möglich ist.</returns>
        public static object ToEnum(string Value, Type Type)
        {
            // Ignores case and also accepts numeric text and names separated by commas, so "fan"
            // and "FAN" match the same member, and a number that is not a defined member still
            // parses to that value. A null or non-enum Type, a null Value or an unknown name
            // returns null. The result is boxed, and the caller must cast it.
            try { return Enum.Parse(Type, Value, true); }
            catch { return null; }
        }
        #endregion

        #region to Font
        /// <summary>
        /// Konvertiert einen string zu einem Font.
        /// </summary>
        /// <param name="Value">Der zu konvertierende string.</param>
        /// <returns>Das konvertierte Ergebnis oder einen 'Microsoft Sans Serif' Font falls die konvertierung nicht möglich ist.</returns>
        public static Font ToFont(string Value)
        {
            try
            {
                // Any failure from here on lands in the catch, including null text, fewer than six
                // fields, bad numbers or bad enum names; fields after the sixth are ignored.
                string[] TokenParts = Value.Split(';');
                // Reads the fields in the order ToString(Font) writes them; the size uses the
                // invariant culture to match, while the charset byte and the boolean use the
                // default byte and bool parsing.
                return new Font( TokenParts[0],
                                 float.Parse(TokenParts[1], CultureInfo.InvariantCulture),
                                 (FontStyle)Enum.Parse(typeof(FontStyle), TokenParts[2], true),
                                 (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), TokenParts[3], true),
                                 byte.Parse(TokenParts[4]),
                                 bool.Parse(TokenParts[5]));
            }
            catch
            {
                // The fallback is a fixed family at size 8 in the default unit of points, so this
                // method never returns null.
                return new Font(CUtils.MicrosoftSansSerifFontName, 8);
            }
        }
        #endregion

        /// <summary>
        /// Konvertiert ein Object unter Berücksichtigung des Formatproviders in einen Type.
        /// </summary>
        /// <param name="Value">Das zu konvertierende Object.</param>
        /// <param name="Type">Der gewünschte Type.</param>
        /// <param name="Provider">Der verwendete FormatProvider.</param>
        /// <returns>Das konvertierte Ergebnis oder null falls die konvertierung nicht möglich ist.</returns>
        public static object ChangeType(object Value, Type Type, IFormatProvider Provider = null)
        {
            try
            {
                // Convert.ChangeType needs the value to implement IConvertible unless it already
                // has the target type. A Nullable<T> target, or a null value for a value type,
                // throws InvalidCastException and gives null; a null value for a reference type
                // returns null directly.
                return Convert.ChangeType(Value, Type, GetProvider(Provider));
            }
            catch
            {
                // A null result therefore covers both a failure and a null input; for value types
                // the caller must unbox, e.g. (int)ChangeType("5", typeof(int)) gives 5.
                return null;
            }
        }

        /// <summary>
        /// Konvertiert ein Object unter Berücksichtigung invarianten Culture in einen Type.
        /// </summary>
        /// <param name="Value">Das zu konvertierende Object.</param>
        /// <param name="Type">Der gewünschte Type.</param>
        /// <returns>Das konvertierte Ergebnis oder null falls die konvertierung nicht möglich ist.</returns>
        public static object ChangeTypeInvariant(object Value, Type Type)
        {
            // Fixes the invariant culture, so text such as "2.5" converts to 2.5 regardless of the
            // user's culture.
            return ChangeType(Value, Type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Diese Funktion überprüft, ob ein angegebener String einen numerischen Wert enthält oder
        /// nicht.
        /// </summary>
        /// <param name="Value">Überprüfung des string ob er ein numerischer Wert ist.</param>
        /// <param name="Provider">Der verwendete Provider.</param>
        /// <returns>Gibt True falls der string ein numerischer Wert ist, ansonsten False.</returns>
        public static bool IsNumeric(string Value, IFormatProvider Provider = null)
        {
            decimal result;
            return decimal.TryParse(Value, NumberStyles.Float, GetProvider(Provider), out result);
        }

        /// <summary>
        /// Diese Funktion überprüft, ob ein angegebener String einen numerischen Wert enthält oder
        /// nicht unter Berücksichtigung des invarianten Formatproviders.
        /// </summary>
        /// <param name="Value">Überprüfung des string ob er ein numerischer Wert ist.</param>
        /// <returns>Gibt True falls der string ein numerischer Wert ist, ansonsten False.</returns>
        public static bool IsNumericInvariant(string Value)
        {
            // Invariant variant: "2.5" is numeric on any machine, and "2,5" never is.
            return IsNumeric(Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Extrahiert numerische Zeichen aus einem Text.
        /// </summary>
        /// <param name="Value">Text aus dem die Ziffern extrahiert werden.</param>
        /// <returns>Zahl die aus den Zeichen erstellt wurde.</returns>
        public static double ExtractNumber(string Value)
        {
            // Keeps only the characters for which Char.IsDigit is true and joins them, dropping
            // signs, separators and letters: "a1b2c3" gives 123 and "-1.5" gives 15. Text without
            // digits becomes an empty string and so gives 0.
            return ToDouble(new string(Value.Where(Char.IsDigit).ToArray()));
        }
        /// <summary>
        /// Diese Funktion überprüft, ob ein die Werte eines Types ein Numerischen Type ist.
        /// </summary>
        /// <param name="Type">Überprüfung des Type.</param>
        /// <returns>Gibt True falls der Type numerisch ist, ansonsten False.</returns>
        public static bool IsNumericType(Type Type)
        {
            // Compares against exactly the eleven built-in numeric types; nullable forms such as
            // int?, enums and char return false.
            return (Type == typeof(Byte) ||
                    Type == typeof(SByte) ||
                    Type == typeof(Int16) ||
                    Type == typeof(UInt16) ||
                    Type == typeof(Int32) ||
                    Type == typeof(UInt32) ||
                    Type == typeof(Int64) ||
                    Type == typeof(UInt64) ||
                    Type == typeof(Single) ||
                    Type == typeof(Double) ||
                    Type == typeof(Decimal));
        }
    }

    #endregion
}
