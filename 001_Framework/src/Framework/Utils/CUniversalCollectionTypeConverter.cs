using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Framework.Utils
{
  /// <summary>
  /// Lets a property grid expand a list into one entry per element, named by that element's
  /// ToString and built with CUniversalCollectionPropertyDescriptor. value must be an IList whose
  /// elements are not null.
  /// </summary>
  public class CUniversalCollectionTypeConverter : ExpandableObjectConverter { public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) { var properties = new List<PropertyDescriptor>(); foreach(object obj in value as IList) { properties.Add(new CUniversalCollectionPropertyDescriptor(obj, obj.ToString())); } return new PropertyDescriptorCollection(properties.ToArray()); } public override bool GetPropertiesSupported(ITypeDescriptorContext context) { return true; } }
}
