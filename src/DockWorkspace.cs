/*
 * Hosts smart parts as dockable DockContent windows inside a DockPanel. The public workspace calls
 * (Show, Hide, Close, Activate and ApplySmartPartInfo) and the SmartParts and ActiveSmartPart
 * properties are forwarded to one WorkspaceComposer, which is built around this instance and holds
 * the workspace state. The On* methods apply a single dock operation to one DockContent.
 * ConvertFrom turns any ISmartPartInfo into a DockSmartPartInfo. The WorkItem reaches the composer
 * only through the write-only injected WorkItem property.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace SOLLATRA.CompositeUI.WinForms.Workspaces
{
    public class DockWorkspace : DockPanel, IComposableWorkspace<DockContent, DockSmartPartInfo>
    {
        #region Fields

        /// <summary>
        /// Single composer shared by every public workspace member, built with this instance as its
        /// composable workspace.
        /// </summary>
        WorkspaceComposer<DockContent, DockSmartPartInfo> composer;
		#endregion

		#region .ctor

		public DockWorkspace(IContainer container)
		{
			// Registers the control with the supplied container so that it is disposed along with
			// it; a null container throws here, before the composer exists.
			container.Add(this);
			composer = new WorkspaceComposer<DockContent, DockSmartPartInfo>(this);

			InitializeComponent();
		}
		#endregion
        #region Public Properties

        /// <summary>
        /// Write-only: the injected WorkItem is passed straight to the composer, and the workspace
        /// keeps no copy.
        /// </summary>
        [ServiceDependency]
        public WorkItem WorkItem
        {
            set
            {
                this.composer.WorkItem = value;
            }
        }
        #endregion
        #region Public Methods

        public void OnActivate(DockContent smartPart)
        {
            try
            {
                // Show(this) docks the content into this panel.
                smartPart.Show(this);
            }
            catch
            {
                Console.WriteLine("Error!");
            }
        }

        public void OnApplySmartPartInfo(DockContent smartPart, DockSmartPartInfo smartPartInfo)
        {
            // Title becomes the tab text and Description the tooltip of the docked content.
            smartPart.Text = smartPartInfo.Title;
            smartPart.ToolTipText = smartPartInfo.Description;
        }

        public void OnShow(DockContent smartPart, DockSmartPartInfo smartPartInfo)
        {
            // Goes through the public Activate, and so through the composer, rather than showing
            // the content directly; smartPartInfo is not used here.
            this.Activate(smartPart);
        }

        public void OnHide(DockContent smartPart)
        {
            // Hides without closing, so a later OnActivate can show the same content again.
            smartPart.Hide();
        }

        public void OnClose(DockContent smartPart)
        {
            smartPart.Close();
        }

        /// <summary>
        /// Copies the field before testing it, as handlers can be removed on another thread.
        /// </summary>
        public void RaiseSmartPartActivated(WorkspaceEventArgs e)
        {
            EventHandler<WorkspaceEventArgs> handler = smartPartActivated;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public void RaiseSmartPartClosing(WorkspaceCancelEventArgs e)
        {
            // All handlers receive the same args object, so a Cancel set by one handler is visible
            // to later handlers and to the caller.
            EventHandler<WorkspaceCancelEventArgs> handler = smartPartClosing;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        #region IWorkspace Members
        private EventHandler<WorkspaceCancelEventArgs> smartPartClosing;

        
		public event EventHandler<WorkspaceCancelEventArgs> SmartPartClosing
		{
			// Synchronized locks on this instance, so concurrent adds and removes on either event
			// cannot lose a handler through interleaved delegate combines.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { smartPartClosing += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { smartPartClosing -= value; }
		}

		private EventHandler<WorkspaceEventArgs> smartPartActivated;
		public event EventHandler<WorkspaceEventArgs> SmartPartActivated
		{
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { smartPartActivated += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { smartPartActivated -= value; }
		}

        /// <summary>
        /// Hidden from the designer and not serialized, because the list comes from the composer at
        /// run time.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Collections.ObjectModel.ReadOnlyCollection<object> SmartParts
        {
            get
            {
                return this.composer.SmartParts;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ActiveSmartPart
        {
            get 
            {
                return this.composer.ActiveSmartPart;
            }
        }

        /// <summary>
        /// The overload without info leaves it to the composer to decide what info the smart part
        /// is shown with.
        /// </summary>
        public void Show(object smartPart, ISmartPartInfo smartPartInfo)
        {
            this.composer.Show(smartPart, smartPartInfo);
        }

        public void Show(object smartPart)
        {
            this.composer.Show(smartPart);
        }

        public void Hide(object smartPart)
        {
            this.composer.Hide(smartPart);
        }

        public void Close(object smartPart)
        {
            this.composer.Close(smartPart);
        }

        public void Activate(object smartPart)
        {
            this.composer.Activate(smartPart);
        }

        public void ApplySmartPartInfo(object smartPart, ISmartPartInfo smartPartInfo)
        {
            this.composer.ApplySmartPartInfo(smartPart, smartPartInfo);
        }

        #endregion
        #region Protected methods

        protected override void Dispose(bool disposing)
        {
            // Disposes only the container created in InitializeComponent, then lets DockPanel
            // release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Private methods

		private void InitializeComponent()
		{
			this.components = new Container();
		}
        #endregion
        #region Implementation

        /// <summary>
        /// Uses SmartPartInfo.ConvertTo, so callers that pass a plain SmartPartInfo still end up
        /// with a DockSmartPartInfo.
        /// </summary>
        public DockSmartPartInfo ConvertFrom(ISmartPartInfo source)
        {
            return SmartPartInfo.ConvertTo<DockSmartPartInfo>(source);
        }
        #endregion

        #region Private fields

        private IContainer components = null;
        #endregion
    }
}
