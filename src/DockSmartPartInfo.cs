/*
 * Dock-specific smart part info type that adds nothing to its base.
 */
using Microsoft.Practices.CompositeUI.SmartParts;

namespace SOLLATRA.CompositeUI.WinForms.Workspaces
{
    public class DockSmartPartInfo : SmartPartInfo
    {
        public DockSmartPartInfo()
        {
        }
    }
}
