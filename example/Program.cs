// Example host: does the console's part. It hands the plug-in the media service through MEF,
// starts it, shows it beside a list of units, hands it each unit clicked, and stops it on close.
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Drawing;
using System.Windows.Forms;
using Alredor.Ssm.Common.Types.Units;
using Alredor.Ssm.Sdk.Extension;
using Alredor.Ssm.Sdk.Extension.Services;
using Alredor.Ssm.Sdk.Samples.MediaProvider;

static class Program
{
    [STAThread]
    static void Main()
    {
        CompositionContainer container = new CompositionContainer();
        container.ComposeExportedValue(new ExtensionMediaService());
        MediaProvider plugin = new MediaProvider();
        container.ComposeParts(plugin);
        plugin.Start();

        PluginDescriptor descriptor = plugin.Descriptor;
        Form form = new Form();
        form.Text = descriptor.Name + " " + descriptor.Version + " - " + descriptor.Vendor.Company;
        // The plug-in's 21-pixel buttons are laid out for a small font.
        form.Font = new Font(FontFamily.GenericSansSerif, 7.5f);
        form.Size = new Size(1000, 720);

        ListBox units = new ListBox();
        units.Dock = DockStyle.Left;
        units.Width = 150;
        units.DisplayMember = "Name";
        for (int i = 1; i <= 5; i++)
        {
            units.Items.Add(new SsmCamera { UnitId = Guid.NewGuid(), Name = "Camera " + i });
        }
        units.Items.Add(new SsmUnit { UnitId = Guid.NewGuid(), Name = "Door Sensor" });
        units.Click += (sender, e) =>
        {
            if (units.SelectedItem != null)
            {
                plugin.SelectUnit((SsmUnit)units.SelectedItem);
            }
        };

        plugin.Dock = DockStyle.Fill;
        form.Controls.Add(plugin);
        form.Controls.Add(units);
        form.FormClosed += (sender, e) => plugin.Stop();
        Application.Run(form);
    }
}
