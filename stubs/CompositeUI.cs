// Stand-in for the Composite UI Application Block (not served): only what src/ uses.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// WorkItem has no members in this stub, unlike the Composite UI Application Block's WorkItem,
    /// which holds services, state and child items; here it only supplies a non-null value for the
    /// workspace.
    /// </summary>
    public class WorkItem
    {
    }

    public class ServiceDependencyAttribute : Attribute
    {
    }
}

namespace Microsoft.Practices.CompositeUI.SmartParts
{
    public interface ISmartPartInfo
    {
        string Title { get; }
        string Description { get; }
    }

    public class SmartPartInfo : ISmartPartInfo
    {
        public string Title { get; set; }
        public string Description { get; set; }

        public static T ConvertTo<T>(ISmartPartInfo source) where T : SmartPartInfo, new()
        {
            return source as T ?? new T { Title = source.Title, Description = source.Description };
        }
    }

    public class WorkspaceEventArgs : EventArgs
    {
        public WorkspaceEventArgs(object smartPart) { SmartPart = smartPart; }
        public object SmartPart { get; }
    }

    public class WorkspaceCancelEventArgs : CancelEventArgs
    {
        public WorkspaceCancelEventArgs(object smartPart) { SmartPart = smartPart; }
        public object SmartPart { get; }
    }

    public interface IComposableWorkspace<TSmartPart, TSmartPartInfo>
    {
        void OnActivate(TSmartPart smartPart);
        void OnApplySmartPartInfo(TSmartPart smartPart, TSmartPartInfo smartPartInfo);
        void OnShow(TSmartPart smartPart, TSmartPartInfo smartPartInfo);
        void OnHide(TSmartPart smartPart);
        void OnClose(TSmartPart smartPart);
        void RaiseSmartPartActivated(WorkspaceEventArgs e);
        void RaiseSmartPartClosing(WorkspaceCancelEventArgs e);
        TSmartPartInfo ConvertFrom(ISmartPartInfo source);
    }

    public class WorkspaceComposer<TSmartPart, TSmartPartInfo>
    {
        private readonly IComposableWorkspace<TSmartPart, TSmartPartInfo> workspace;
        private readonly List<object> smartParts = new List<object>();

        public WorkspaceComposer(IComposableWorkspace<TSmartPart, TSmartPartInfo> workspace)
        {
            this.workspace = workspace;
        }

        public WorkItem WorkItem { get; set; }
        public ReadOnlyCollection<object> SmartParts => smartParts.AsReadOnly();
        public object ActiveSmartPart { get; private set; }

        public void Show(object smartPart) => Show(smartPart, null);

        public void Show(object smartPart, ISmartPartInfo smartPartInfo)
        {
            if (WorkItem == null)
            {
                throw new InvalidOperationException("The workspace has no WorkItem.");
            }
            TSmartPart part = (TSmartPart)smartPart;
            if (!smartParts.Contains(smartPart))
            {
                smartParts.Add(smartPart);
            }
            TSmartPartInfo info = default(TSmartPartInfo);
            if (smartPartInfo != null)
            {
                info = workspace.ConvertFrom(smartPartInfo);
                workspace.OnApplySmartPartInfo(part, info);
            }
            workspace.OnShow(part, info);
        }

        public void Activate(object smartPart)
        {
            TSmartPart part = Find(smartPart);
            ActiveSmartPart = smartPart;
            workspace.OnActivate(part);
            workspace.RaiseSmartPartActivated(new WorkspaceEventArgs(smartPart));
        }

        public void Hide(object smartPart) => workspace.OnHide(Find(smartPart));

        public void Close(object smartPart)
        {
            TSmartPart part = Find(smartPart);
            WorkspaceCancelEventArgs e = new WorkspaceCancelEventArgs(smartPart);
            workspace.RaiseSmartPartClosing(e);
            if (!e.Cancel)
            {
                smartParts.Remove(smartPart);
                if (ActiveSmartPart == smartPart)
                {
                    ActiveSmartPart = null;
                }
                workspace.OnClose(part);
            }
        }

        public void ApplySmartPartInfo(object smartPart, ISmartPartInfo smartPartInfo)
            => workspace.OnApplySmartPartInfo(Find(smartPart), workspace.ConvertFrom(smartPartInfo));

        private TSmartPart Find(object smartPart)
        {
            if (!smartParts.Contains(smartPart))
            {
                throw new ArgumentException("The part is not in this workspace.");
            }
            return (TSmartPart)smartPart;
        }
    }
}
