using System;
using System.ComponentModel;
using TeltaTro.Layout.Windows.Application;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Layout.Tests
{
	/// <summary>
	/// The layout window and its commands. Each stops where the engine's session is first needed: the
	/// session's licence check always refuses on the stand-in engine.
	/// </summary>
	public class LayoutWindowTests
	{
		[Fact]
		public void NewLayoutWindow_StopsAtTheLicenceCheckWhenItsLayoutIsMade()
		{
			LicenseException e = Assert.Throws<LicenseException>(() => new LayoutForm());
			// LayoutForm -> LayoutControl -> LayoutFactory.CreateEmptyLayout -> Layout -> the native layout document.
			Assert.Contains("TeltaTro.Layout.Layout..ctor", e.StackTrace);
			Assert.Contains("TeltaTro.Mapping.FeatureViewer.InitForLayout", e.StackTrace);
		}

		[Fact]
		public void SelectionCommands_StopAtTheLicenceCheckWhenTheyFollowTheSelection()
		{
			// Align and distribute, front and back, and drop shadows follow the session's selection.
			Func<object>[] commands =
			{
				() => LayoutAlignFeaturesDistributeHorizontalLayoutCommand.Instance,
				() => LayoutAlignFeaturesLeftSelfCommand.Instance,
				() => LayoutBringToFrontCommand.Instance,
				() => LayoutSendToBackCommand.Instance,
				() => LayoutAddDropShadowsCommand.Instance,
			};
			foreach (Func<object> command in commands)
			{
				TypeInitializationException e = Assert.Throws<TypeInitializationException>(() => command());
				Assert.IsType<LicenseException>(e.InnerException);
				Assert.Contains("LayoutSelectionSensitiveCommandBase.Attach", e.InnerException.StackTrace);
			}
		}

		[Fact]
		public void RulersCommand_NeedsTheDesktopApplication()
		{
			// The command follows the application's window manager; the application is made only past
			// the licence check (its constructor opens the session's catalog).
			TypeInitializationException e = Assert.Throws<TypeInitializationException>(() => LayoutToggleRulersCommand.Instance);
			Assert.Contains("CommandBase.get_WindowManager", e.InnerException.StackTrace);
		}
	}
}
