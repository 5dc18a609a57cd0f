using System.Runtime.InteropServices;

namespace DRARIRA.CommonFunct.Classes;

/// <summary>
/// Connects a Windows share (UNC path) with the given account, for reading or writing files there. Other systems
/// can't connect one: Connect sets LastConnectionErrorID to 50 (not supported) and local folders stand in for shares.
/// </summary>
public class EstablishConnection(string strPath, string strUserName, string strPassword)
{
    /// <summary>0 after a successful Connect, else the WNetAddConnection2 error code.</summary>
    public int LastConnectionErrorID { get; private set; }

    public void Connect()
    {
        if (!OperatingSystem.IsWindows())
        {
            LastConnectionErrorID = 50;
            return;
        }
        NetResource resource = new() { dwType = 1, lpRemoteName = strPath };
        LastConnectionErrorID = WNetAddConnection2(ref resource, strPassword, strUserName, 0);
    }

    public void Disconnect()
    {
        if (OperatingSystem.IsWindows() && LastConnectionErrorID == 0)
            WNetCancelConnection2(strPath, 0, true);
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct NetResource
    {
        public int dwScope, dwType, dwDisplayType, dwUsage;
        public string lpLocalName, lpRemoteName, lpComment, lpProvider;
    }

    [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
    private static extern int WNetAddConnection2(ref NetResource netResource, string password, string userName, int flags);

    [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
    private static extern int WNetCancelConnection2(string name, int flags, bool force);
}
