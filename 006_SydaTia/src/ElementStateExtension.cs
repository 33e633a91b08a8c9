/*
 * Markup extension that gives a dependency property a stored value. It reuses a value
 * ElementStateOperations already holds for that element and property, or else parses the Default
 * string with the property's type converter and registers it. It then binds the property through
 * ElementStateOperations and returns the value.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using System.ComponentModel;

namespace SydaTia
{
    public class ElementStateExtension : MarkupExtension
    {
        private string _default;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            IProvideValueTarget service = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            if (service == null)
            {
                throw new NotSupportedException("The IProvideValueTarget is not supported");
            }
            // The casts assume the extension is applied to a dependency property on a
            // DependencyObject; other targets throw InvalidCastException here.
            DependencyObject targetObject = (DependencyObject)service.TargetObject;
            DependencyProperty targetProperty = (DependencyProperty)service.TargetProperty;
            object result = null;
            if (ElementStateOperations.HasPropertyValue(targetObject, targetProperty))
            {
                result = ElementStateOperations.GetPropertyValue(targetObject, targetProperty);
            }
            else
            {
                object value = ConvertFromString(targetObject.GetType(), targetProperty, Default);
                result = ElementStateOperations.AddPropertyValue(targetObject, targetProperty, value);
            }
            // Runs after both branches, so the property is bound whether its value was found or
            // newly added.
            ElementStateOperations.BindProperty(targetObject, targetProperty);
            return result;
        }

        public string Default
        {
            get
            {
                return _default;
            }
            set
            {
                _default = value;
            }
        }

        /// <summary>
        /// Uses the converter that the property descriptor reports for that owner type, so for a
        /// double property the string "12.5" yields 12.5.
        /// </summary>
        public static object ConvertFromString(Type targetType, DependencyProperty property, string stringValue)
        {
            DependencyPropertyDescriptor descriptor = DependencyPropertyDescriptor.FromProperty(property, targetType);
            return descriptor.Converter.ConvertFromString(stringValue);
        }

        public static string ConvertToString(Type targetType, DependencyProperty property, object value)
        {
            DependencyPropertyDescriptor descriptor = DependencyPropertyDescriptor.FromProperty(property, targetType);
            return descriptor.Converter.ConvertToString(value);
        }
    }
}
