using DRARIRA.ActiveDirectory.Classes;
using DRARIRA.ActiveDirectory.Model;
using System.DirectoryServices.Protocols;
using System.Net;

namespace DRARIRA.ActiveDirectory;

/// <summary>
/// Reads users from the stored directory domains over LDAP.
/// </summary>
public static class ModActiveDirectory
{
    /// <summary>
    /// Connects with LDAPS (port 636) instead of LDAP (port 389).
    /// </summary>
    public static bool UseSSL { get; set; }

    /// <summary>
    /// Set once UseSSL has been loaded from the settings.
    /// </summary>
    public static bool LoadUseSSL { get; set; }

    private const string UserFilter = "(&(objectCategory=person)(objectClass=user)";

    private static readonly string[] UserAttributes = ["sAMAccountName", "displayName", "description", "mail", "sn", "givenName",
        "telephoneNumber", "facsimileTelephoneNumber", "mobile", "objectGUID"];

    /// <summary>
    /// The account name of the user with this objectGUID, or null when no domain has it.
    /// </summary>
    public static string GetSAMAccountname(string strADguid)
    {
        return GetUserAttribute(strADguid, "sAMAccountName");
    }

    /// <summary>
    /// The display name of the user with this objectGUID, or null when no domain has it.
    /// </summary>
    public static string GetUserFullName(string strADguid)
    {
        return GetUserAttribute(strADguid, "displayName");
    }

    /// <summary>
    /// The DNS name of the domain that holds the user with this objectGUID (the DC parts of its
    /// distinguished name), or null when no domain has it.
    /// </summary>
    public static string GetUserDomain(string strADguid)
    {
        string strDN = GetUserAttribute(strADguid, "distinguishedName");
        return strDN == null ? null : string.Join(".", strDN.Split(',').Select(x => x.Trim()).Where(x => x.StartsWith("DC=", StringComparison.OrdinalIgnoreCase)).Select(x => x[3..]));
    }

    /// <summary>
    /// The users of every stored domain whose account, display, first or last name or mail contains
    /// the text (* matches anything); an empty text gives all users.
    /// </summary>
    public static List<ActiveDirectoryUserData> GetActiveDirectoryUserData(string strSearchText)
    {
        string strFilter = UserFilter + ")";

        if (!string.IsNullOrWhiteSpace(strSearchText))
        {
            string strText = "*" + strSearchText.Trim().Replace("\\", "\\5c").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00") + "*";
            strFilter = UserFilter + "(|(sAMAccountName=" + strText + ")(displayName=" + strText + ")(givenName=" + strText
                + ")(sn=" + strText + ")(mail=" + strText + ")))";
        }

        return DomainConfigManager.GetDomainConfigs()
            .SelectMany(oConfig => Search(oConfig, strFilter, UserAttributes))
            .Select(oEntry => new ActiveDirectoryUserData
            {
                UserName = GetValue(oEntry, "sAMAccountName") ?? string.Empty,
                DisplayName = GetValue(oEntry, "displayName") ?? string.Empty,
                Description = GetValue(oEntry, "description") ?? string.Empty,
                Email = GetValue(oEntry, "mail") ?? string.Empty,
                Name = GetValue(oEntry, "sn") ?? string.Empty,
                Prename = GetValue(oEntry, "givenName") ?? string.Empty,
                Phone = GetValue(oEntry, "telephoneNumber") ?? string.Empty,
                Fax = GetValue(oEntry, "facsimileTelephoneNumber") ?? string.Empty,
                Mobile = GetValue(oEntry, "mobile") ?? string.Empty,
                OU = oEntry.DistinguishedName.Contains(',') ? oEntry.DistinguishedName[(oEntry.DistinguishedName.IndexOf(',') + 1)..] : string.Empty,
                ADguid = oEntry.Attributes["objectGUID"]?.GetValues(typeof(byte[])).FirstOrDefault() is byte[] bytGuid ? new Guid(bytGuid).ToString() : string.Empty
            }).ToList();
    }

    /// <summary>
    /// Binds to the domain with these settings and reads its root entry.
    /// </summary>
    public static bool TestConnection(string strDomain, string strServer, bool blnUseWindowsAuthentication, string strUserName, string strPassword, out string strError)
    {
        strError = string.Empty;

        try
        {
            using LdapConnection oConnection = Connect(new DomainConfig
            {
                Domain = strDomain,
                Server = strServer,
                UseWindowsAuthentication = blnUseWindowsAuthentication,
                UserName = strUserName,
                Password = strPassword
            });
            GetBaseDN(oConnection, strDomain);
            return true;
        }
        catch (Exception ex)
        {
            strError = ex.Message;
            return false;
        }
    }

    /// <summary>
    /// The attribute of the user with this objectGUID in the first domain that has it; null when
    /// the guid is no guid, no domain has the user or a domain can't be reached.
    /// </summary>
    private static string GetUserAttribute(string strADguid, string strAttribute)
    {
        if (!Guid.TryParse(strADguid, out Guid oGuid))
        {
            return null;
        }

        string strFilter = UserFilter + "(objectGUID=" + string.Concat(oGuid.ToByteArray().Select(b => "\\" + b.ToString("x2"))) + "))";

        foreach (DomainConfig oConfig in DomainConfigManager.GetDomainConfigs())
        {
            try
            {
                SearchResultEntry oEntry = Search(oConfig, strFilter, strAttribute).FirstOrDefault();

                if (oEntry != null)
                {
                    return GetValue(oEntry, strAttribute);
                }
            }
            catch (Exception)
            {
                // An unreachable domain counts as one that doesn't hold the user.
            }
        }

        return null;
    }

    /// <summary>
    /// All entries below the domain's base that match the filter, read page by page.
    /// </summary>
    private static List<SearchResultEntry> Search(DomainConfig oConfig, string strFilter, params string[] strAttributes)
    {
        using LdapConnection oConnection = Connect(oConfig);
        SearchRequest oRequest = new(GetBaseDN(oConnection, oConfig.Domain), strFilter, SearchScope.Subtree, strAttributes);
        PageResultRequestControl oPaging = new(500);
        oRequest.Controls.Add(oPaging);
        List<SearchResultEntry> lstEntries = new();

        while (true)
        {
            SearchResponse oResponse = (SearchResponse)oConnection.SendRequest(oRequest);
            lstEntries.AddRange(oResponse.Entries.Cast<SearchResultEntry>());
            byte[] bytCookie = oResponse.Controls.OfType<PageResultResponseControl>().FirstOrDefault()?.Cookie;

            if (bytCookie == null || bytCookie.Length == 0)
            {
                return lstEntries;
            }

            oPaging.Cookie = bytCookie;
        }
    }

    /// <summary>
    /// A bound connection: as the process's account with Windows authentication, otherwise a simple
    /// bind as the user (a plain name is taken as name@domain).
    /// </summary>
    private static LdapConnection Connect(DomainConfig oConfig)
    {
        LdapDirectoryIdentifier oIdentifier = new(string.IsNullOrWhiteSpace(oConfig.Server) ? oConfig.Domain : oConfig.Server, UseSSL ? 636 : 389);
        LdapConnection oConnection;

        if (oConfig.UseWindowsAuthentication)
        {
            oConnection = new LdapConnection(oIdentifier) { AuthType = AuthType.Negotiate };
        }
        else
        {
            string strUserName = oConfig.UserName ?? string.Empty;

            if (strUserName != string.Empty && !strUserName.Contains('@') && !strUserName.Contains('\\') && !strUserName.Contains('='))
            {
                strUserName += "@" + oConfig.Domain;
            }

            oConnection = new LdapConnection(oIdentifier, new NetworkCredential(strUserName, oConfig.Password ?? string.Empty), AuthType.Basic);
        }

        try
        {
            oConnection.SessionOptions.ProtocolVersion = 3;
            oConnection.SessionOptions.SecureSocketLayer = UseSSL;
            oConnection.SessionOptions.ReferralChasing = ReferralChasingOptions.None;
            oConnection.Bind();
            return oConnection;
        }
        catch
        {
            oConnection.Dispose();
            throw;
        }
    }

    /// <summary>
    /// The naming context that the server names in its root entry, else the domain's DNS name as DN.
    /// </summary>
    private static string GetBaseDN(LdapConnection oConnection, string strDomain)
    {
        SearchResponse oResponse = (SearchResponse)oConnection.SendRequest(new SearchRequest(string.Empty, "(objectClass=*)", SearchScope.Base, "defaultNamingContext", "namingContexts"));
        SearchResultEntry oRoot = oResponse.Entries.Count > 0 ? oResponse.Entries[0] : null;

        return (oRoot == null ? null : GetValue(oRoot, "defaultNamingContext") ?? GetValue(oRoot, "namingContexts"))
            ?? string.Join(",", (strDomain ?? string.Empty).Split('.', StringSplitOptions.RemoveEmptyEntries).Select(x => "DC=" + x));
    }

    /// <summary>
    /// The first value of the attribute as text, or null when the entry lacks it.
    /// </summary>
    private static string GetValue(SearchResultEntry oEntry, string strAttribute)
    {
        return oEntry.Attributes[strAttribute]?.GetValues(typeof(string)).FirstOrDefault() as string;
    }
}
