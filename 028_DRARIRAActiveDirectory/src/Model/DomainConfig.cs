namespace DRARIRA.ActiveDirectory.Model;

/// <summary>
/// Connection settings of one directory domain.
/// </summary>
public class DomainConfig
{
    public string Domain { get; set; }

    /// <summary>
    /// Server to connect to; empty means the domain name itself.
    /// </summary>
    public string Server { get; set; }

    /// <summary>
    /// Binds as the process's own account instead of UserName and Password.
    /// </summary>
    public bool UseWindowsAuthentication { get; set; }

    public string UserName { get; set; }

    public string Password { get; set; }
}
