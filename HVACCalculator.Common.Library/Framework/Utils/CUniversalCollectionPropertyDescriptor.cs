/*
 * Wraps one list element as a read-only property row whose value is always that element, whatever
 * component is passed, and whose component and property types are the element's runtime type.
 */
using System;
using System.ComponentModel;

namespace Framework.Utils
{
    /// <summary>
    /// One read-only row of CUniversalCollectionTypeConverter: a list element shown under the given
    /// name, its value the element itself.
    /// </summary>
    public class CUniversalCollectionPropertyDescriptor : PropertyDescriptor
    {
        private readonly object FItem;

        /// <summary>
        /// Passing null attributes gives the row none, so its display name is the given name.
        /// </summary>
        public CUniversalCollectionPropertyDescriptor(object Item, string Name) : base(Name, null)
        {
            FItem = Item;
        }

        public override Type ComponentType { get { return FItem.GetType(); } }
        public override bool IsReadOnly { get { return true; } }
        public override Type PropertyType { get { return FItem.GetType(); } }
        public override bool CanResetValue(object component) { return false; }
        public override object GetValue(object component) { return FItem; }
        public override void ResetValue(object component) { }
        /// <summary>
        /// Writes are dropped, which matches IsReadOnly returning true.
        /// </summary>
        public override void SetValue(object component, object value) { }
        public override bool ShouldSerializeValue(object component) { return false; }
    }
}
