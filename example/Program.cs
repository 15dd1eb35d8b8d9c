/*
 * Opens a window filled by a DockWorkspace and, once the window is on screen, shows one new
 * DockContent per command-line argument, titled with that argument, then activates the first one,
 * printing each activated part's title to the console.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using SOLLATRA.CompositeUI.WinForms.Workspaces;
using Stubs;
using WeifenLuo.WinFormsUI.Docking;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        Form form = new Form { Text = "DockWorkspace example" };
        DockWorkspace workspace = new DockWorkspace(new Container()) { Dock = DockStyle.Fill, Theme = new PlainTheme(), WorkItem = new WorkItem() };
        // The cast to Form holds because only DockContent views are shown here, and DockContent
        // derives from Form.
        workspace.SmartPartActivated += (sender, e) => Console.WriteLine("Activated: " + ((Form)e.SmartPart).Text);
        form.Controls.Add(workspace);
        form.Shown += (sender, e) =>
        {
            foreach (string word in args)
            {
                workspace.Show(new DockContent(), new SmartPartInfo { Title = word });
            }
            // With no arguments nothing is shown, so SmartParts[0] is read only when at least one
            // view was added.
            if (args.Length > 0)
            {
                workspace.Activate(workspace.SmartParts[0]);
            }
        };
        Application.Run(form);
    }
}
