// Stand-in for Add-in Express (AddinExpress.MSO, AddinExpress.OL): the add-in module, its ribbon and
// command-bar controls and the Outlook events, as far as the add-in uses them. A host connects the module
// to an Outlook application object and clicks its controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace AddinExpress.MSO
{
    public delegate void ADXEvents_EventHandler(object sender, EventArgs e);
    public delegate void ADXClick_EventHandler(object sender);
    public delegate void ADXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);
    public delegate void ADXOlInspector_EventHandler(object sender, object inspector, string folderName);
    public delegate void ADXOlNewMailEx_EventHandler(object sender, string entryIDCollection);
    public delegate void ADXOlItemSend_EventHandler(object sender, ADXOlItemSendEventArgs e);

    public enum ADXOfficeHostApp { ohaOutlook }
    public enum ADXRibbons { msrOutlookExplorer = 16777216 }
    public enum ADXOlInspectorItemTypes { }
    public enum ADXMsoButtonStyle { adxMsoButtonIconAndCaption }

    public class ADXOlItemSendEventArgs : EventArgs
    {
    }

    public interface IRibbonControl
    {
        string Id { get; }
    }

    public class ADXBaseControlCollection : System.Collections.ObjectModel.Collection<ADXBaseControl>
    {
    }

    /// <summary>What the tabs, groups, command bars and buttons share.</summary>
    public class ADXBaseControl : Component
    {
        public ADXBaseControl(IContainer container)
        {
            container.Add(this);
        }

        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        public string Id { get; set; }
        public ADXRibbons Ribbons { get; set; }
        public int Image { get; set; } = -1;
        public ImageList ImageList { get; set; }
        public Color ImageTransparentColor { get; set; }
        public bool Temporary { get; set; }
        public int UpdateCounter { get; set; }
        public ADXBaseControlCollection Controls { get; } = new ADXBaseControlCollection();

        /// <summary>Called by the host when the user clicks the control.</summary>
        public virtual void PerformClick()
        {
        }
    }

    public class ADXRibbonTab : ADXBaseControl
    {
        public ADXRibbonTab(IContainer container) : base(container) { }
    }

    public class ADXRibbonGroup : ADXBaseControl
    {
        public ADXRibbonGroup(IContainer container) : base(container) { }
    }

    public class ADXRibbonButton : ADXBaseControl, IRibbonControl
    {
        public ADXRibbonButton(IContainer container) : base(container) { }

        public event ADXRibbonOnAction_EventHandler OnClick;

        public override void PerformClick()
        {
            // The pressed argument is always false, so a toggle button never reports being
            // pressed, unlike the library, which passes the button's state.
            OnClick?.Invoke(this, this, false);
        }
    }

    public class ADXOlInspectorCommandBar : ADXBaseControl
    {
        public ADXOlInspectorCommandBar(IContainer container) : base(container) { }

        public string CommandBarTag { get; set; }
        public ADXOlInspectorItemTypes ItemTypes { get; set; }
    }

    public class ADXCommandBarButton : ADXBaseControl
    {
        public ADXCommandBarButton(IContainer container) : base(container) { }

        public string ControlTag { get; set; }
        public ADXMsoButtonStyle Style { get; set; }
        public event ADXClick_EventHandler Click;

        public override void PerformClick()
        {
            Click?.Invoke(this);
        }
    }

    /// <summary>Raises the Outlook application's events to the add-in.</summary>
    public class ADXOutlookAppEvents : Component
    {
        public ADXOutlookAppEvents(IContainer container)
        {
            container.Add(this);
        }

        public event ADXOlItemSend_EventHandler ItemSend;
        public event ADXOlInspector_EventHandler NewInspector;
        public event ADXOlInspector_EventHandler InspectorActivate;
        public event ADXOlNewMailEx_EventHandler NewMailEx;

        internal void Attach(Outlook.Application application)
        {
            // Every inspector is reported with the fixed folder name "Calendar", whatever item it
            // holds, where Add-in Express passes the item's folder. ItemSend is never raised here.
            application.NewInspector += inspector => NewInspector?.Invoke(this, inspector, "Calendar");
            application.InspectorActivate += inspector => InspectorActivate?.Invoke(this, inspector, "Calendar");
            application.NewMailEx += ids => NewMailEx?.Invoke(this, ids);
        }
    }

    public class ADXAddinModule : Component
    {
        private const string AddinsKey = "Software\\Microsoft\\Office\\Outlook\\Addins\\";

        public ADXAddinModule()
        {
            CurrentInstance = this;
        }

        public static ADXAddinModule CurrentInstance { get; private set; }
        public object HostApplication { get; private set; }
        public ADXOfficeHostApp SupportedApps { get; set; }
        public string AddinName { get; set; }
        public event ADXEvents_EventHandler AddinInitialize;
        public event ADXEvents_EventHandler AddinStartupComplete;
        public event ADXEvents_EventHandler AddinBeginShutdown;

        public virtual IContainer GetContainer()
        {
            return null;
        }

        public virtual void UninstallControls()
        {
        }

        /// <summary>Called by the host when Outlook loads the add-in.</summary>
        public void Connect(Outlook.Application application)
        {
            HostApplication = application;
            foreach (var events in GetContainer().Components.OfType<ADXOutlookAppEvents>())
                events.Attach(application);
            AddinInitialize?.Invoke(this, EventArgs.Empty);
            AddinStartupComplete?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Called by the host when Outlook unloads the add-in.</summary>
        public void Disconnect()
        {
            AddinBeginShutdown?.Invoke(this, EventArgs.Empty);
            HostApplication = null;
        }

        public static void ADXRegister(Type t)
        {
            // Writes only the Outlook add-in key under the current user, with LoadBehavior 3 (load
            // at startup). The library's registration also registers the COM class, which this
            // does not.
            using (var key = Registry.CurrentUser.CreateSubKey(AddinsKey + ProgId(t)))
            {
                key.SetValue("FriendlyName", new ComponentResourceManager(t).GetString("$this.AddinName") ?? t.Name);
                key.SetValue("LoadBehavior", 3);
            }
        }

        public static void ADXUnregister(Type t)
        {
            Registry.CurrentUser.DeleteSubKeyTree(AddinsKey + ProgId(t), false);
        }

        private static string ProgId(Type t)
        {
            return ((ProgIdAttribute)Attribute.GetCustomAttribute(t, typeof(ProgIdAttribute))).Value;
        }
    }
}

namespace AddinExpress.OL
{
    public class ADXOlFormsManager : Component
    {
        public ADXOlFormsManager(IContainer container)
        {
            container.Add(this);
        }

        public AddinExpress.MSO.ADXAddinModule Owner { get; private set; }

        public void SetOwner(AddinExpress.MSO.ADXAddinModule owner)
        {
            Owner = owner;
        }
    }
}
