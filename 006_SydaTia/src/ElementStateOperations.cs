/*
 * Stores values per element and dependency property in a weakly keyed table, so an element's
 * entries go away with the element. AddPropertyValue must come first, because GetPropertyValue and
 * BindProperty both read the ElementState it stored, and BindProperty ties the property two-way to
 * that state.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;

namespace SydaTia
{
    /// <summary>
    /// Keeps the value of an element's property while the element lives, for ElementStateExtension.
    /// </summary>
    public static class ElementStateOperations
    {
        /// <summary>
        /// GetOrCreateValue gives an empty dictionary for an element not yet seen, and this table
        /// does not keep the element alive.
        /// </summary>
        private static readonly ConditionalWeakTable<DependencyObject, Dictionary<DependencyProperty, ElementState>> _states =
            new ConditionalWeakTable<DependencyObject, Dictionary<DependencyProperty, ElementState>>();

        public static bool HasPropertyValue(DependencyObject element, DependencyProperty property)
        {
            Dictionary<DependencyProperty, ElementState> states;
            return _states.TryGetValue(element, out states) && states.ContainsKey(property);
        }

        public static object GetPropertyValue(DependencyObject element, DependencyProperty property)
        {
            // Throws KeyNotFoundException when no value was added for this property.
            return _states.GetOrCreateValue(element)[property].Value;
        }

        public static object AddPropertyValue(DependencyObject element, DependencyProperty property, object value)
        {
            _states.GetOrCreateValue(element)[property] = new ElementState { Value = value };
            return value;
        }

        public static void BindProperty(DependencyObject element, DependencyProperty property)
        {
            // TwoWay writes changes of the element's property back into the stored Value.
            Binding binding = new Binding("Value") { Source = _states.GetOrCreateValue(element)[property], Mode = BindingMode.TwoWay };
            BindingOperations.SetBinding(element, property, binding);
        }

        private class ElementState
        {
            public object Value { get; set; }
        }
    }
}
