using System.ComponentModel;
using System.Diagnostics;
using System.Text.Json.Nodes;
using Xunit;

namespace DatabaseConfigurator.Tests;

/// <summary>Starts one Xvfb for the tests that run the configurator under Mono, and holds their folders.</summary>
public sealed class XvfbFixture : IDisposable
{
    private readonly Process _xvfb;
    public string Display { get; }
    public string Root { get; } = Directory.CreateTempSubdirectory("configurator").FullName;

    public XvfbFixture()
    {
        _xvfb = ConfiguratorTests.Start("Xvfb", "-displayfd 1 -screen 0 800x600x24 -nolisten tcp", null);
        Display = ":" + _xvfb.StandardOutput.ReadLine();
    }

    public void Dispose()
    {
        _xvfb.Kill();
        _xvfb.WaitForExit();
        Directory.Delete(Root, true);
    }
}

public class ConfiguratorTests : IClassFixture<XvfbFixture>
{
    private const string Plain = "server=localhost;database=AssetDesk;user id=sa;password=x;";
    private const string Title = "Database Configurator";
    private readonly XvfbFixture _xvfb;

    public ConfiguratorTests(XvfbFixture xvfb) => _xvfb = xvfb;

    [Fact]
    public void LoadShowsTheStoredFields()
    {
        // Save writes what the four fields show, so an unchanged save gives back the stored string.
        string dir = Folder(Plain);
        Run(dir, "", "alt+s alt+c");
        Assert.Equal(Plain, Stored(dir));
    }

    [Fact]
    public void ChangedFieldIsSavedEncryptedAndShownAgain()
    {
        string dir = Folder(Plain);
        Run(dir, "", "d b 2 alt+s alt+c");
        Assert.Equal("server=db2;database=AssetDesk;user id=sa;password=x;", Stored(dir));

        Run(dir, "", "alt+s alt+c");
        Assert.Equal("server=db2;database=AssetDesk;user id=sa;password=x;", Stored(dir));
    }

    [Fact]
    public void AValueHoldingASemicolonStaysOneValue()
    {
        const string quoted = "server=localhost;database=AssetDesk;user id=sa;password=\"x;y\";";
        string dir = Folder(quoted);
        Run(dir, "", "alt+s alt+c");
        Assert.Equal(quoted, Stored(dir));
    }

    [Fact]
    public void UpdateDbResavesAPlainStringEncrypted()
    {
        // The update itself ends at the connection test: no SQL Server runs here.
        string dir = Folder(Plain);
        Run(dir, "/S /UPDATEDB", null);
        Assert.Equal(Plain, Stored(dir));
    }

    [Fact]
    public void MissingSettingsShowItsMessageAndClose()
    {
        string dir = Folder(null);
        Assert.True(Run(dir, "", "Return") > 0, "no message was shown");
        Assert.False(File.Exists(Path.Combine(dir, "appsettings.json")));
    }

    /// <summary>A folder holding the built configurator and, unless null, an appsettings.json with this string.</summary>
    private string Folder(string connectionString)
    {
        string root = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(root, "002_DatabaseConfigurator")))
            root = Path.GetDirectoryName(Path.TrimEndingDirectorySeparator(root));
        string configuration = new DirectoryInfo(AppContext.BaseDirectory).Parent.Name;
        string exeDir = Path.Combine(root, "002_DatabaseConfigurator", "bin", configuration, "net48");

        string dir = Directory.CreateDirectory(Path.Combine(_xvfb.Root, Guid.NewGuid().ToString("N"))).FullName;
        foreach (string file in Directory.GetFiles(exeDir))
            File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
        if (connectionString != null)
            File.WriteAllText(Path.Combine(dir, "appsettings.json"), new JsonObject { ["ConnectionStrings"] = new JsonObject { ["SqlServer"] = connectionString } }.ToJsonString());
        return dir;
    }

    /// <summary>The stored SqlServer entry, which must be encrypted, decrypted.</summary>
    private static string Stored(string dir)
    {
        string value = JsonNode.Parse(File.ReadAllText(Path.Combine(dir, "appsettings.json")))["ConnectionStrings"]["SqlServer"].GetValue<string>();
        Assert.False(value.StartsWith("server=", StringComparison.OrdinalIgnoreCase), "stored plain: " + value);
        return EncodingHelper.Decrypt(value);
    }

    /// <summary>
    /// Runs the configurator under Mono; while it runs, its visible windows get these keys. Returns how
    /// many times a window got them.
    /// </summary>
    private int Run(string dir, string arguments, string keys)
    {
        using var app = Start("mono", "DatabaseConfigurator.exe " + arguments, dir, _xvfb.Display);
        int sent = 0;
        var until = DateTime.Now.AddSeconds(60);
        while (!app.WaitForExit(1000))
        {
            if (DateTime.Now > until)
            {
                app.Kill();
                Assert.Fail("the configurator did not close");
            }
            if (keys == null)
                continue;
            using var search = Start("xdotool", $"search --onlyvisible --name \"{Title}\"", dir, _xvfb.Display);
            string window = search.StandardOutput.ReadLine();
            search.WaitForExit();
            if (window == null)
                continue;
            using var xdotool = Start("xdotool", $"windowfocus --sync {window} sleep 0.5 key --delay 100 {keys}", dir, _xvfb.Display);
            xdotool.WaitForExit();
            sent++;
        }
        Assert.Equal(0, app.ExitCode);
        return sent;
    }

    internal static Process Start(string program, string arguments, string dir, string display = null)
    {
        var info = new ProcessStartInfo(program, arguments) { RedirectStandardOutput = true, RedirectStandardError = true };
        if (dir != null)
            info.WorkingDirectory = dir;
        if (display != null)
            info.Environment["DISPLAY"] = display;
        info.Environment["MONO_IOMAP"] = "all";
        try
        {
            return Process.Start(info);
        }
        catch (Win32Exception ex)
        {
            throw new InvalidOperationException($"'{program}' is missing: the tests need Debian's mono-runtime with Mono's WinForms, xvfb and xdotool.", ex);
        }
    }
}
