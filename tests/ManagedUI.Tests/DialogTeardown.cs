using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using MCCoreBase.ViewModels.Toolpath;
using Xunit;

/// <summary>
/// Disposes a dialog and checks that every section it held was raised with its getter reading
/// null, and that the host's sections were disposed with it.
/// </summary>
internal static class DialogTeardown
{
	public static void DisposeAndCheck(IDisposable dialog)
	{
		PropertyInfo[] sections = dialog.GetType().GetProperties()
			.Where(property => property.GetIndexParameters().Length == 0 && !property.PropertyType.IsPointer && property.GetValue(dialog) is IDisposable)
			.ToArray();
		object[] values = sections.Select(property => property.GetValue(dialog)).ToArray();
		Dictionary<string, object> seen = new Dictionary<string, object>();
		((INotifyPropertyChanged)dialog).PropertyChanged += (sender, e) =>
			seen[e.PropertyName] = dialog.GetType().GetProperty(e.PropertyName)?.GetValue(dialog);

		dialog.Dispose();
		foreach (PropertyInfo section in sections)
		{
			Assert.True(seen.ContainsKey(section.Name), section.Name);
			Assert.Null(seen[section.Name]);
		}
		Assert.All(values.OfType<HostSectionViewModel>(), host => Assert.True(host.IsDisposed));
	}
}
