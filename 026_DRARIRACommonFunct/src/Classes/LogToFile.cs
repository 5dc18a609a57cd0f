namespace DRARIRA.CommonFunct.Classes;

/// <summary>
/// Appends timestamped lines to LogFileName; a file that reached MaxSize bytes is moved to "*.old" first.
/// Logging never throws.
/// </summary>
public class LogToFile
{
    private static readonly object s_lock = new();
    private string m_strLogFileName;

    public long MaxSize { get; set; }

    /// <summary>Callers build the name with backslashes; other systems get them as folder separators.</summary>
    public string LogFileName
    {
        get => m_strLogFileName;
        set => m_strLogFileName = OperatingSystem.IsWindows() ? value : value?.Replace('\\', '/');
    }

    public void _LogToFile(Exception ex) => _LogToFile(ex?.ToString(), true);

    public void Log(string strText) => _LogToFile(strText);

    public void _LogToFile(string strText, bool bError = false, bool bToConsole = false)
    {
        string line = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {(bError ? "ERROR" : "INFO ")} {strText}";
        if (bToConsole)
            Console.Error.WriteLine(line);
        if (string.IsNullOrEmpty(LogFileName))
            return;
        lock (s_lock)
        {
            try
            {
                string dir = Path.GetDirectoryName(LogFileName);
                if (!string.IsNullOrEmpty(dir))
                    Directory.CreateDirectory(dir);
                FileInfo file = new(LogFileName);
                if (MaxSize > 0 && file.Exists && file.Length >= MaxSize)
                    File.Move(LogFileName, LogFileName + ".old", true);
                File.AppendAllText(LogFileName, line + Environment.NewLine);
            }
            catch (Exception) { }
        }
    }
}
