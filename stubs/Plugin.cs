// Stand-in for the console's plug-in SDK: the plug-in base class and its descriptor, with only the
// members the plug-in uses and the calls the console makes on it.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Alredor.Ssm.Common.Types.Events;
using Alredor.Ssm.Common.Types.Media;
using Alredor.Ssm.Common.Types.Units;

namespace Alredor.Ssm.Sdk.Extension
{
    public abstract class Plugin : UserControl
    {
        public event EventHandler<PluginCancelEventArgs> BeforePluginStart;

        public abstract PluginDescriptor Descriptor { get; }

        /// <summary>
        /// The console's start: raises BeforePluginStart, then starts the plug-in unless a handler
        /// cancelled.
        /// </summary>
        public void Start()
        {
            PluginCancelEventArgs e = new PluginCancelEventArgs();
            BeforePluginStart?.Invoke(this, e);
            if (!e.Cancel)
            {
                StartPlugin();
            }
        }

        public void Stop()
        {
            StopPlugin();
        }

        /// <summary>
        /// Hands the unit the user picked in the console to the plug-in.
        /// </summary>
        public void SelectUnit(SsmUnit unit)
        {
            OnSsmUnitSelected(unit);
        }

        public abstract void SetData(string id, string password, string ip, string port, string customizingText);

        protected abstract void StartPlugin();

        protected abstract void StopPlugin();

        protected abstract void OnEventReceived(SsmEvent ssmEvent);

        protected abstract void OnMediaReceived(SsmMedia ssmMedia);

        protected abstract void OnSsmUnitSelected(SsmUnit ssmUnit);
    }

    public class PluginCancelEventArgs : CancelEventArgs
    {
    }

    public class PluginVendor
    {
        public string Name { get; set; }
        public string Company { get; set; }
        public string Email { get; set; }
        public string Contact { get; set; }
        public string Url { get; set; }
    }

    public class PluginDescriptor
    {
        public PluginDescriptor(string name, Version version, PluginVendor vendor, string description)
        {
            Name = name;
            Version = version;
            Vendor = vendor;
            Description = description;
        }

        public string Name { get; }
        public Version Version { get; }
        public PluginVendor Vendor { get; }
        public string Description { get; }
    }
}
