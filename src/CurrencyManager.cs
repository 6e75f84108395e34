/*
 * Maps three-letter currency codes to display symbols, which are stored as lists of hexadecimal
 * UTF-16 code values instead of literal characters. GetSymbol looks up the code in the static
 * table, turns each hex entry into one char in list order and joins them. A code missing from the
 * table comes back unchanged, so callers always get a printable string. The table and the builder
 * are static and shared by every call, and GetSymbol only reads the table.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System;

public static class CurrencyManager
{
    /// <summary>
    /// Keys are matched case-sensitively by the default string comparer, so a lower-case code is
    /// not found and is returned unchanged. Each value lists the symbol's characters in order, one
    /// hex string per character. Repeated entries, such as the two equal ones for TTD, each add a
    /// character. Every entry has at most four hex digits, so each one fits in a single UTF-16
    /// char.
    /// </summary>
    static Dictionary<string, List<string>> currencyHexadecimal = new Dictionary<string, List<string>>() {
        { "AFN", new List<string>() {"60b"} },
        { "ALL", new List<string>() {"4c", "65", "6b"} },
        { "ANG", new List<string>() {"192"} },
        { "ARS", new List<string>() {"24"} },
        { "AUD", new List<string>() {"24"} },
        { "AWG", new List<string>() {"192"} },
        { "AZN", new List<string>() {"43c", "430", "43d"} },
        { "BAM", new List<string>() {"4b", "4d"} },
        { "BBD", new List<string>() {"24"} },
        { "BGN", new List<string>() {"43b", "432"} },
        { "BMD", new List<string>() {"24"} },
        { "BND", new List<string>() {"24"} },
        { "BOB", new List<string>() {"24", "62"} },
        { "BRL", new List<string>() {"52", "24"} },
        { "BSD", new List<string>() {"24"} },
        { "BWP", new List<string>() {"50"} },
        { "BYN", new List<string>() {"42", "72"} },
        { "BZD", new List<string>() {"42", "5a", "24"} },
        { "CAD", new List<string>() {"24"} },
        { "CHF", new List<string>() {"43", "48", "46"} },
        { "CLP", new List<string>() {"24"} },
        { "CNY", new List<string>() {"a5"} },
        { "COP", new List<string>() {"24"} },
        { "CRC", new List<string>() {"20a1"} },
        { "CUP", new List<string>() {"20b1"} },
        { "CZK", new List<string>() {"4b", "10d"} },
        { "DKK", new List<string>() {"6b", "72"} },
        { "DOP", new List<string>() {"52", "44", "24"} },
        { "EGP", new List<string>() {"a3"} },
        { "EUR", new List<string>() {"20ac"} },
        { "FJD", new List<string>() {"24"} },
        { "FKP", new List<string>() {"a3"} },
        { "GBP", new List<string>() {"a3"} },
        { "GGP", new List<string>() {"a3"} },
        { "GHS", new List<string>() {"a2"} },
        { "GIP", new List<string>() {"a3"} },
        { "GTQ", new List<string>() {"51"} },
        { "GYD", new List<string>() {"24"} },
        { "HKD", new List<string>() {"24"} },
        { "HNL", new List<string>() {"4c"} },
        { "HRK", new List<string>() {"6b", "6e"} },
        { "HUF", new List<string>() {"46", "74"} },
        { "IDR", new List<string>() {"52", "70"} },
        { "ILS", new List<string>() {"20aa"} },
        { "IMP", new List<string>() {"a3"} },
        { "IRR", new List<string>() {"fdfc"} },
        { "ISK", new List<string>() {"6b", "72"} },
        { "JEP", new List<string>() {"a3"} },
        { "JMD", new List<string>() {"4a", "24"} },
        { "JPY", new List<string>() {"a5"} },
        { "KGS", new List<string>() {"43b", "432"} },
        { "KHR", new List<string>() {"17db"} },
        { "KPW", new List<string>() {"20a9"} },
        { "KRW", new List<string>() {"20a9"} },
        { "KYD", new List<string>() {"24"} },
        { "KZT", new List<string>() {"43b", "432"} },
        { "LAK", new List<string>() {"20ad"} },
        { "LBP", new List<string>() {"a3"} },
        { "LKR", new List<string>() {"20a8"} },
        { "LRD", new List<string>() {"24"} },
        { "MKD", new List<string>() {"434", "435", "43d"} },
        { "MNT", new List<string>() {"20ae"} },
        { "MUR", new List<string>() {"20a8"} },
        { "MXN", new List<string>() {"24"} },
        { "MYR", new List<string>() {"52", "4d"} },
        { "MZN", new List<string>() {"4d", "54"} },
        { "NAD", new List<string>() {"24"} },
        { "NGN", new List<string>() {"20a6"} },
        { "NIO", new List<string>() {"43", "24"} },
        { "NOK", new List<string>() {"6b", "72"} },
        { "NPR", new List<string>() {"20a8"} },
        { "NZD", new List<string>() {"24"} },
        { "OMR", new List<string>() {"fdfc"} },
        { "PAB", new List<string>() {"42", "2f", "2e"} },
        { "PEN", new List<string>() {"53", "2f", "2e"} },
        { "PHP", new List<string>() {"20b1"} },
        { "PKR", new List<string>() {"20a8"} },
        { "PLN", new List<string>() {"7a", "142"} },
        { "PYG", new List<string>() {"47", "73"} },
        { "QAR", new List<string>() {"fdfc"} },
        { "RON", new List<string>() {"6c", "65", "69"} },
        { "RSD", new List<string>() {"414", "438", "43d", "2e"} },
        { "RUB", new List<string>() {"20bd"} },
        { "SAR", new List<string>() {"fdfc"} },
        { "SBD", new List<string>() {"24"} },
        { "SCR", new List<string>() {"20a8"} },
        { "SEK", new List<string>() {"6b", "72"} },
        { "SGD", new List<string>() {"24"} },
        { "SHP", new List<string>() {"a3"} },
        { "SOS", new List<string>() {"53"} },
        { "SRD", new List<string>() {"24"} },
        { "SVC", new List<string>() {"24"} },
        { "SYP", new List<string>() {"a3"} },
        { "THB", new List<string>() {"e3f"} },
        { "TTD", new List<string>() {"54", "54", "24"} },
        { "TVD", new List<string>() {"24"} },
        { "TWD", new List<string>() {"4e", "54", "24"} },
        { "UAH", new List<string>() {"20b4"} },
        { "USD", new List<string>() {"24"} },
        { "UYU", new List<string>() {"24", "55"} },
        { "UZS", new List<string>() {"43b", "432"} },
        { "VEF", new List<string>() {"42", "73"} },
        { "VND", new List<string>() {"20ab"} },
        { "XCD", new List<string>() {"24"} },
        { "YER", new List<string>() {"fdfc"} },
        { "ZAR", new List<string>() {"52"} },
        { "ZWD", new List<string>() {"5a", "24"} }
    
    };
    /// <summary>
    /// Replaced with a new instance on each successful lookup, so text from an earlier symbol never
    /// carries into the next one. Only GetSymbol uses it.
    /// </summary>
    static StringBuilder currencyString = new StringBuilder();

    /// <summary>
    /// Returns the symbol built from the table entry, or the code itself when the table lacks it. A
    /// null code makes ContainsKey throw ArgumentNullException.
    /// </summary>
    public static string GetSymbol(string isoCurrencyCode)
    {
        if (currencyHexadecimal.ContainsKey(isoCurrencyCode))
        {
            currencyString = new StringBuilder();
            // c caches the entry count, so the count is read once. The list itself is still looked
            // up by key on every pass. For a three-entry list such as the one for ALL, the loop
            // runs three times and builds a three-character string.
            for (int i = 0, c = currencyHexadecimal[isoCurrencyCode].Count; i < c; i++)
            {
                // Parses the entry as a base-16 unsigned number and converts that number to one
                // char. A malformed entry would raise FormatException and a value above 0xFFFF
                // would raise OverflowException; none of the current entries reach either case.
                currencyString.Append(Convert.ToChar(Convert.ToUInt32(currencyHexadecimal[isoCurrencyCode][i], 16)));
            }
            return currencyString.ToString();
        }
        else
        {
            // The fallback means an unlisted code still shows as its three letters wherever a
            // symbol is expected.
            return isoCurrencyCode;
        }        
    }
}
