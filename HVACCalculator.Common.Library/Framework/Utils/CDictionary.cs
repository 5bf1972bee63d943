/*
 * A Dictionary whose indexer can return the default value for a missing key instead of throwing,
 * switched by ThrowExceptionsIfKeyNotFound, plus an array snapshot of its entries. The indexer
 * hides the base indexer rather than overriding it, so only code holding a CDictionary reference
 * gets the lenient lookup.
 */
using System;
using System.Collections.Generic;

namespace Framework.Utils
{
    /// <summary>
    /// Dictionary für das Framework, das sich bei ThrowExceptionsIfKeyNotFound anders verhalten kann.
    /// </summary>
    /// <typeparam name="TKey">Die zu verwendende Schlüssel.</typeparam>
    /// <typeparam name="TValue">Die zu verwendenden Werte.</typeparam>
    public class CDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        /// <summary>
        /// gibt an ob ein Exception muss geschmissen werden falls ein Key nicht gefunden wurde.
        /// </summary>
        public bool ThrowExceptionsIfKeyNotFound { get; set; } = true;

        #region Constructors
        public CDictionary() : base() { }
        public CDictionary(int capacity) : base(capacity) { }
        public CDictionary(IEqualityComparer<TKey> comparer) : base(comparer) { }
        public CDictionary(IDictionary<TKey, TValue> dictionary) : base(dictionary) { }
        public CDictionary(int capacity, IEqualityComparer<TKey> comparer) : base(capacity, comparer) { }
        public CDictionary(IDictionary<TKey, TValue> dictionary, IEqualityComparer<TKey> comparer) : base(dictionary, comparer) { }
        #endregion

        /// <summary>
        /// Holt-Setzt einen Wert im Dictionary.
        /// </summary>
        public new TValue this[TKey key]
        {
            get
            { 
                // With the flag at its default of true, this is the plain base lookup and throws
                // KeyNotFoundException; a null key throws in either mode.
                if (ThrowExceptionsIfKeyNotFound) return base[key];
                // In lenient mode a missing key gives default(TValue), e.g. 0 for int or null for
                // a class, which cannot be told apart from a stored default.
                TryGetValue(key, out TValue result);
                return result;
            }
            set { base[key] = value; }
        }

        /// <summary>
        /// Konvertiert das Dictionary in ein Array.
        /// </summary>
        /// <returns>Die Einträge des Dictionary als Array.</returns>
        public KeyValuePair<TKey, TValue>[] ToArray()
        {
            // Copies the entries in enumeration order into a new array, so later changes to the
            // dictionary do not affect it.
            List<KeyValuePair<TKey, TValue>> result = new List<KeyValuePair<TKey, TValue>>();
            foreach (KeyValuePair<TKey, TValue> item in this)
                result.Add(item);
            return result.ToArray();
        }
    }
}
