// Stand-in for a DockPanelSuite theme package (none is served): takes the factories of the
// panel's built-in default theme, so content shows; it draws no tabs or captions.
using System.Reflection;
using WeifenLuo.WinFormsUI.Docking;

namespace Stubs
{
    public class PlainTheme : ThemeBase
    {
        public PlainTheme()
        {
            using (DockPanel panel = new DockPanel())
            {
                foreach (PropertyInfo property in typeof(DockPanelExtender).GetProperties())
                {
                    property.SetValue(this.Extender, property.GetValue(panel.Theme.Extender, null), null);
                }
            }
        }
    }
}
