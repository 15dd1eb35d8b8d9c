/*
 * Checks DockWorkspace through its public members on a live form: xUnit builds a fresh instance
 * for each test, so each one gets its own form, filled by a workspace with a plain theme and a
 * WorkItem, shown before the test body runs and disposed afterwards through Dispose. The activated
 * counter tallies SmartPartActivated events, so tests can tell how many activations Show, Hide and
 * Activate cause. Together the tests require that Show docks, records, activates and titles a
 * view, that Hide keeps the view, that Close honours a cancelling SmartPartClosing handler and
 * otherwise disposes the view, and that views never shown are refused.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using SOLLATRA.CompositeUI.WinForms.Workspaces;
using Stubs;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace Tests
{
    public class DockWorkspaceTests : IDisposable
    {
        private readonly Form form = new Form();
        private readonly DockWorkspace workspace = new DockWorkspace(new Container());
        private readonly DockContent view = new DockContent();
        private int activated;

        public DockWorkspaceTests()
        {
            workspace.Dock = DockStyle.Fill;
            workspace.Theme = new PlainTheme();
            workspace.WorkItem = new WorkItem();
            workspace.SmartPartActivated += (sender, e) => activated++;
            form.Controls.Add(workspace);
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        [Fact]
        public void ShowDocksActivatesAndTitlesTheView()
        {
            // Console output is captured so the last assertion can check that showing two views
            // writes nothing to the console.
            StringWriter console = new StringWriter();
            Console.SetOut(console);
            DockContent plain = new DockContent();
            workspace.Show(plain);
            workspace.Show(view, new SmartPartInfo { Title = "Orders", Description = "Open orders" });

            Assert.Same(workspace, view.DockPanel);
            Assert.Equal(DockState.Document, view.DockState);
            // SmartParts keeps views in the order they were first shown: plain, then view.
            Assert.Equal(new object[] { plain, view }, workspace.SmartParts);
            Assert.Same(view, workspace.ActiveSmartPart);
            // Each Show activates the view it shows, first plain and then view, giving 2 events
            // and leaving view active.
            Assert.Equal(2, activated);
            Assert.Equal("Orders", view.Text);
            Assert.Equal("Open orders", view.ToolTipText);
            Assert.Equal("", console.ToString());
        }

        [Fact]
        public void HideKeepsTheViewAndActivateBringsItBack()
        {
            workspace.Show(view);
            workspace.Hide(view);
            Assert.Equal(DockState.Hidden, view.DockState);
            Assert.Contains(view, workspace.SmartParts);

            workspace.Activate(view);
            Assert.Equal(DockState.Document, view.DockState);
            Assert.Same(view, workspace.ActiveSmartPart);
            // Show and Activate each raise one event and Hide raises none, so the count is 2.
            Assert.Equal(2, activated);
        }

        [Fact]
        public void CloseCanBeCancelledAndOtherwiseClosesTheView()
        {
            workspace.Show(view);
            bool cancel = true;
            // The handler reads cancel when Close runs, so setting the local to false later
            // changes the outcome of the second Close.
            workspace.SmartPartClosing += (sender, e) => e.Cancel = cancel;
            workspace.Close(view);
            Assert.Contains(view, workspace.SmartParts);
            Assert.False(view.IsDisposed);

            cancel = false;
            workspace.Close(view);
            Assert.Empty(workspace.SmartParts);
            // Closing the active view clears ActiveSmartPart, and a close that is not cancelled
            // disposes the DockContent.
            Assert.Null(workspace.ActiveSmartPart);
            Assert.True(view.IsDisposed);
        }

        [Fact]
        public void ApplySmartPartInfoRetitlesAShownView()
        {
            workspace.Show(view);
            workspace.ApplySmartPartInfo(view, new SmartPartInfo { Title = "Customers", Description = "All customers" });
            Assert.Equal("Customers", view.Text);
            Assert.Equal("All customers", view.ToolTipText);
        }

        [Fact]
        public void TheWorkspaceJoinsItsContainerAndNeedsAWorkItemToShow()
        {
            Container container = new Container();
            DockWorkspace hosted = new DockWorkspace(container);
            // Passing a container to the constructor adds the workspace to it, as the only
            // component of a fresh container.
            Assert.Same(hosted, container.Components[0]);
            // hosted has no WorkItem, so Show throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => hosted.Show(view));
        }

        [Fact]
        public void APartNotInTheWorkspaceIsRefused()
        {
            // view was never shown in this test, so every call that names it throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => workspace.Activate(view));
            Assert.Throws<ArgumentException>(() => workspace.Hide(view));
            Assert.Throws<ArgumentException>(() => workspace.Close(view));
            Assert.Throws<ArgumentException>(() => workspace.ApplySmartPartInfo(view, new SmartPartInfo()));
        }
    }
}
