/*
 * Specialises CList for strings so that membership tests can ignore letter case, controlled by
 * CaseSensitive, which is false when a constructor does not set it. Only IndexOf(string) and
 * Contains are overridden. The inherited helpers such as AddIfNotContains and
 * ContainsWithSameOrder call these two, so they follow the same comparison. The other IndexOf
 * overloads, LastIndexOf, Remove and BinarySearch keep the base ordinal string equality.
 */
#region Using directives

using System;
using System.Collections.Generic;

#endregion

namespace Framework.Utils
{
    /// <summary>
	/// Framework Implementation einer List für Strings.
	/// </summary>
	public class CStringList : CList<string>
    {
        #region Construction
        /// <summary>
        /// Standardkonstruktor.
        /// </summary>
        public CStringList() : base() { }
        /// <summary>
        /// Konstruktor in den eine Liste an Strings übergeben werden kann.
        /// </summary>
        /// <param name="collection">Liste an Strings.</param>
        public CStringList(IEnumerable<string> collection) : base(collection) { }
        /// <summary>
        /// Konstruktor mit mehr Optionen.
        /// </summary>
        /// <param name="collection">Liste an Strings.</param>
        /// <param name="CaseSensitive">Gibt an ob die Kollektion auf Gross/Kleinschreibung achtet.</param>
       public CStringList(IEnumerable<string> collection, bool CaseSensitive) : this(collection) { this.CaseSensitive = CaseSensitive; }
        /// <summary>
        /// Konstruktor mit mehr Optionen.
        /// </summary>
        /// <param name="CaseSensitive">Gibt an ob die Kollektion auf Gross/Kleinschreibung achtet.</param>
        public CStringList(bool CaseSensitive) : this() { this.CaseSensitive = CaseSensitive; }
        #endregion

        #region Properties
        /// <summary>
        /// Gibt an ob ein string in der Kollektion auf Gross/Kleinschreibung geachtet werden soll.
        /// </summary>
        public bool CaseSensitive { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Gibt den Index eines Textes in der Kollektion zurück.
        /// </summary>
        /// <param name="item">Text nach dem gesucht werden soll.</param>
        /// <returns>Index des Textes in der Kollektion.</returns>
        public override int IndexOf(string item)
        {
            // Passes the search to CUtils.IndexOf with the current CaseSensitive value, so
            // changing the flag after items are stored changes later lookups without touching the
            // items.
            return CUtils.IndexOf(this, item, CaseSensitive);
        }
        /// <summary>
        /// Prüft die Existenz eines Textes in der Kollektion.
        /// </summary>
        /// <param name="item">Text nach dem gesucht werden soll.</param>
        /// <returns>True falls der Text gefunden wurde.</returns>
        public override bool Contains(string item)
        {
            // Built on the overridden IndexOf, so Contains and every inherited helper that calls
            // it share one comparison rule; only -1 is taken as absent.
            return IndexOf(item) != -1;
        }
        #endregion
    }
}
