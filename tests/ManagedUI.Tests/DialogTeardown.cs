using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using MCCoreBase.ViewModels.Toolpath;
using Xunit;

/// <summary>
/// Disposes a dialog and checks that every section and command it held, and every one that its
/// own section view models held, was raised with its getter reading null, and that the host's
/// sections were disposed with it; then disposes each of them again.
/// </summary>
internal static class DialogTeardown
{
	// Members that the view models give no destroyer: they keep their value after Dispose.
	private static readonly string[] s_Undestroyed = { "SelectedCategory" };

	private static readonly Assembly s_Project = typeof(BriraTro.ViewModels.AlignSolidBodyManagerViewModel).Assembly;

	public static void DisposeAndCheck(IDisposable dialog)
	{
		List<(object Owner, PropertyInfo Member)> members = new List<(object, PropertyInfo)>();
		Dictionary<(object, string), object> seen = new Dictionary<(object, string), object>();
		Collect(dialog, new HashSet<object>(), members, seen);
		object[] values = members.Select(member => member.Member.GetValue(member.Owner)).ToArray();

		dialog.Dispose();
		foreach ((object owner, PropertyInfo member) in members)
		{
			string name = owner.GetType().Name + "." + member.Name;
			Assert.True(seen.ContainsKey((owner, member.Name)), name);
			Assert.True(seen[(owner, member.Name)] == null, name);
		}
		Assert.All(values.OfType<HostSectionViewModel>(), host => Assert.True(host.IsDisposed));

		// A second Dispose of each finds it released and releases nothing more.
		foreach (IDisposable value in values.OfType<IDisposable>())
			value.Dispose();
	}

	private static void Collect(object owner, HashSet<object> visited, List<(object, PropertyInfo)> members, Dictionary<(object, string), object> seen)
	{
		if (!visited.Add(owner))
			return;
		((INotifyPropertyChanged)owner).PropertyChanged += (sender, e) =>
			seen[(owner, e.PropertyName)] = owner.GetType().GetProperties().FirstOrDefault(property => property.Name == e.PropertyName)?.GetValue(owner);
		foreach (PropertyInfo member in owner.GetType().GetProperties())
		{
			object value = member.GetIndexParameters().Length == 0 && !member.PropertyType.IsPointer && !s_Undestroyed.Contains(member.Name) ? member.GetValue(owner) : null;
			if (value is IDisposable || value is ICommand)
				members.Add((owner, member));
			// The project's own section view models are gone into; the host's are not.
			if (value is IDisposable && value is INotifyPropertyChanged && value.GetType().Assembly == s_Project)
				Collect(value, visited, members, seen);
		}
	}
}
