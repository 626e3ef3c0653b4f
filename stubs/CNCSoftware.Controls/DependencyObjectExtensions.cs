// Stand-in for the CNCSoftware.Controls assembly of the CAM host: the check that a view's
// required dependency property was given a value.
using System;
using System.Windows;

namespace CNCSoftware.Controls
{
	public static class DependencyObjectExtensions
	{
		public static void ThrowIfPropertyIsUnsetValue(this DependencyObject obj, DependencyProperty property)
		{
			if (obj.ReadLocalValue(property) == DependencyProperty.UnsetValue)
				throw new InvalidOperationException($"The property '{property.Name}' must be set.");
		}
	}
}
