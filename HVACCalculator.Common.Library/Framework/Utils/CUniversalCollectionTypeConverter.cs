/*
 * Lets a property grid expand a list-valued property into one child row per element.
 * GetPropertiesSupported tells the grid that expansion is available. GetProperties then builds the
 * child rows from the list's current contents each time it is asked, wrapping every element in a
 * CUniversalCollectionPropertyDescriptor. CList is marked with this converter, so its instances
 * are shown this way unless a property sets another converter.
 */
#region ***** Usings *****

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

#endregion

namespace Framework.Utils
{
    #region Klassendeklarationen
    /// <summary>
    /// Erweiterung des ExpandableObjectConverters um collectionsfähige Objekte im PropertyGrid darzustellen.
    /// </summary>
    /// <remarks>
    /// Implementierung einen Behelfes zur Darstellung von Collections im PropertyGrid gemäß der Microsoft-Knowledge-Base (BEDOCUMENTED: Q818718):
    /// http://support.microsoft.com/kb/818718/de
    /// </remarks>
    /// <example>
    /// <code>
    /// Fügen Sie in den Projekten für Ihre CHM-Klassen einen Verweis auf:
    /// Framework\UI\Controls\CPropertyGrid\UniversalCollectionEditor\bin\Debug\PGCollectionEditorControl.dll
    /// Fügen Sie vor Ihrer Klasse das Attribut [Editor(typeof(CGenericCollectionEditor), typeof(UITypeEditor))] hinzu:
    /// Fügen Sie vor Ihrem PropertyEditor das Attribut [TypeConverter(typeof(CUniversalCollectionTypeConverter))] hinzu:
    ///
    /// <font color="#008080">[</font>Editor<font color="#008080">(</font><font color="#0000FF">typeof</font><font color="#008080">(</font>CGenericCollectionEditor<font color="#008080">)</font><font color="#008080">,</font> <font color="#0000FF">typeof</font><font color="#008080">(</font>UITypeEditor<font color="#008080">))]</font>
    /// <font color="#0000FF">class</font> MyClass
    /// {
    ///	    <font color="#008080">[</font>TypeConverter<font color="#008080">(</font><font color="#0000FF">typeof</font><font color="#008080">(</font>CUniversalCollectionTypeConverter<font color="#008080">))]</font>
    ///     <font color="#0000FF">public</font> string<font color="#008080">[] </font>MyCoolStringArray
    ///	</code>
    ///	oder bei der CBasePage
    /// mit Hilfe von <see cref="Framework.UI.Controls.CPropertyGrid" />,
    /// <code>
    /// Fügen Sie in den Projekten auf denen Sie die Collections anzeigen möchten einen Verweis auf:
    /// Framework\UI\Controls\CPropertyGrid\UniversalCollectionEditor\bin\Debug\PGCollectionEditorControl.dll
    ///
    /// aml.SetPropertyGrid<font color="#008080">(</font>this<font color="#008080">.</font>pgConfiguration<font color="#008080">);</font>
    /// this<font color="#008080">.</font>pgConfiguration<font color="#008080">.</font>Editor <font color="#008080">=</font> new CGenericCollectionEditor<font color="#008080">(</font><font color="#0000FF">typeof</font><font color="#008080">(</font>IConfigurationGroup<font color="#008080">));</font>
    /// this<font color="#008080">.</font>pgConfiguration<font color="#008080">.</font>TypeConverter <font color="#008080">=</font> new CUniversalCollectionTypeConverter<font color="#008080">(</font><font color="#0000FF">typeof</font><font color="#008080">(</font>IConfigurationGroup<font color="#008080">),</font> pgConfiguration<font color="#008080">);</font>
    /// </code>
    /// </example>
    #endregion
    public class CUniversalCollectionTypeConverter : ExpandableObjectConverter
    {
        #region Methods
        /// <summary>
        /// Gibt die Descriptors für das Property zurück.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext</param>
        /// <param name="value">Das darzustellende Objekt.</param>
        /// <param name="attributes">Attribute[]</param>
        /// <returns>Die Descriptors für das Property.</returns>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // The rows are rebuilt on every call, so they always match the list as it is now; the
            // context and attributes arguments are not used to filter them.
            List<PropertyDescriptor> pdc = new List<PropertyDescriptor>();
            // The value is read through the non-generic IList interface, so arrays and generic
            // lists both work, and the rows follow the list order. Each row is named by its
            // element's ToString text, so elements with the same text get rows with the same name.
            foreach (object item in value as IList)
                pdc.Add(new CUniversalCollectionPropertyDescriptor(item, item.ToString()));
            return new PropertyDescriptorCollection(pdc.ToArray());
        }

        /// <summary>
        /// Gibt an ob die GetPropertiesfunktion unterstützt wird.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext</param>
        /// <returns>True wenn die GetPropertiesfunktion unterstützt wird ansonsten False.</returns>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Returns true for any context, so the grid shows an expand box on the property and
            // asks GetProperties for the child rows.
            return true;
        }
        #endregion
    }
}
