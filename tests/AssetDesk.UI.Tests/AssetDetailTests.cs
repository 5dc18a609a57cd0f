using AssetManagerUI.Shared.Components.Details.Asset.Hardware;
using Bunit;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.Controls.Classes;
using Microsoft.Extensions.DependencyInjection;

namespace AssetDesk.UI.Tests;

/// <summary>
/// The asset detail's tabs (001) on a stored device with scanned hardware rows, against the real API.
/// </summary>
public class AssetDetailTests : UiTestContext
{
    private readonly string tag = Guid.NewGuid().ToString("N")[..8];

    public AssetDetailTests(UiApi api) : base(api)
    {
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser()}\"");
    }

    [Fact]
    public void HardwareTabShowsTheCpuTreeAndTheIdeScsiPortsTreeOfTheDevice()
    {
        var device = Device();
        var controller = new HWController { DeviceID = device.DeviceID, ControllerName = $"IDE ctl {tag}", InterfaceType = "IDE", LastUpdate = DateTime.Now };
        Seed(new HWCPU { DeviceID = device.DeviceID, CPUName = $"Xeon {tag}" }, controller);
        var channel = new HWControllerChannel { DeviceID = device.DeviceID, HWControllerID = controller.HWControllerID, ChannelName = $"Primary {tag}", LastUpdate = DateTime.Now };
        Seed(channel);
        Seed(new HWStorage { DeviceID = device.DeviceID, HWControllerChannelID = channel.HWControllerChannelID, Category = "HDD", Model = $"Disk {tag}" },
             new HWStorage { DeviceID = device.DeviceID, Category = "COM", Model = $"COM1 {tag}" },
             new HWStorage { DeviceID = device.DeviceID, Category = "FLOPPY", Model = $"Floppy {tag}" });

        var cut = Render<AssetHardware>(p => p.Add(x => x.DetailDataInfo, new FormDetailBaseData { PKID = device.DeviceID }));

        cut.WaitForAssertion(() => Assert.Contains($"Xeon {tag}", cut.Markup));
        cut.FindAll(".dxbl-tabs-item").Single(t => t.TextContent.Trim() == "IDE/SCSI/Ports").Click();
        cut.WaitForAssertion(() => Assert.Contains($"Disk {tag}", cut.Markup));
        Assert.Contains($"IDE ctl {tag}", cut.Markup);
        Assert.Contains($"Primary {tag}", cut.Markup);
        Assert.Contains($"COM1 {tag}", cut.Markup);
        Assert.DoesNotContain($"Floppy {tag}", cut.Markup);
    }

    private Device Device()
    {
        var device = new Device { HostName = $"pc-{tag}", DeviceType = new DeviceType { TypeName = $"T{tag}", DeviceGroup = new DeviceGroup { DeviceGroupName = $"G{tag}" }, LastUpdate = DateTime.Now }, LastUpdate = DateTime.Now };
        Seed(device);
        return device;
    }

    private void Seed(params object[] rows)
    {
        using var scope = api.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
        db.AddRange(rows);
        db.SaveChanges();
    }
}
