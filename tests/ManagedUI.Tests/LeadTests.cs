using System;
using BriraTro.ViewModels.Toolpath;
using Xunit;

public unsafe class LeadTests
{
	[Fact]
	public void AssignValueCommandsSetTheEditorValuesByName()
	{
		ToolpathLatheLeadViewModel lead = new ToolpathLatheLeadViewModel(HostModels.Create<IToolpathLatheLead>());

		lead.LeadFeedRateType.AssignValueCommand.Execute("UseRapid");
		lead.UserDefinedFeedRateCalculationType.AssignValueCommand.Execute("UnitsPerMinute");
		lead.LeadContourModificationType.AssignValueCommand.Execute("Shorten");
		Assert.Equal(ToolpathLatheLeadViewModel.FeedRateType.UseRapid, lead.LeadFeedRateType.Value);
		Assert.Equal(ToolpathLatheLeadViewModel.FeedRateUnit.UnitsPerMinute, lead.UserDefinedFeedRateCalculationType.Value);
		Assert.Equal(ToolpathLatheLeadViewModel.ContourModificationType.Shorten, lead.LeadContourModificationType.Value);

		// A name that is no member throws and leaves the value as it was.
		Assert.Throws<ArgumentException>(() => lead.LeadFeedRateType.AssignValueCommand.Execute("Sideways"));
		Assert.Equal(ToolpathLatheLeadViewModel.FeedRateType.UseRapid, lead.LeadFeedRateType.Value);
		lead.Dispose();
	}

	[Fact]
	public void DisposeReleasesTheNativeRecordsOfTheSectionAndItsEditorsOnce()
	{
		IToolpathLatheLead* model = HostModels.Create<IToolpathLatheLead>();
		ToolpathLatheLeadViewModel lead = new ToolpathLatheLeadViewModel(model);
		ToolpathLatheLeadViewModel.EditableFeedRateTypeViewModel feedRateType = lead.LeadFeedRateType;
		IObservableModelProxy*[] proxies =
		{
			&model->Proxy, &model->LeadFeedRateType->Proxy,
			&model->UserDefinedFeedRateCalculationType->Proxy, &model->LeadContourModificationType->Proxy,
		};
		Assert.Equal(1, proxies[0]->ObserverCount);
		// Each editor also observes its standard and recent values.
		Assert.Equal(3, proxies[1]->ObserverCount);
		foreach (IObservableModelProxy* proxy in proxies)
			Assert.Equal(1, proxy->UseCount);

		lead.Dispose();
		Assert.Null(lead.LeadFeedRateType);
		Assert.Null(feedRateType.AssignValueCommand);
		foreach (IObservableModelProxy* proxy in proxies)
		{
			Assert.Equal(0, proxy->UseCount);
			Assert.Equal(0, proxy->ObserverCount);
		}

		// A second Dispose releases nothing more.
		lead.Dispose();
		foreach (IObservableModelProxy* proxy in proxies)
		{
			Assert.Equal(0, proxy->UseCount);
			Assert.Equal(0, proxy->ObserverCount);
		}
	}
}
