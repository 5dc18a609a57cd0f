/*
 * Handles sign-in, registration, password change and sign-out for admin users, using the user
 * table and Active Directory. LoginAsync first checks the product license, then splits a
 * "DOMAIN\name" or "name@domain" login into a domain and an account name. It looks the account up
 * through GetUserFromDB, and if that fails it refreshes AD-linked rows and retries by the ID of a
 * row just renamed to match. Users with an AD guid and no web password are checked against the
 * domain through PrincipalContext; all others are checked against the hash stored in
 * UserPasswordForWeb. A successful login builds claims, stores a security stamp, issues and
 * activates a token, and returns the user's rights; RegisterAsync saves a new user and then hands
 * over to LoginAsync.
 */
using DRARIRA.AssetDesk.API.BLL;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Crypto;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Models;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Core.Setting;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.License.DRARIRALicenseAssetDesk;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.License;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Newtonsoft.Json.Linq;
using System.DirectoryServices.AccountManagement;
using System.Security.Claims;
using System.Text;
using DRARIRA.ActiveDirectory;

namespace DRARIRA.AssetDesk.API.BLL.Services
{
#pragma warning disable CS8605 // Unboxing a possibly null value.
    public partial class AuthenticationService(IRepository<UserAdmin> userRepository,
        IRepository<Employee> employeeRepository,
        IRepository<Department> departmentRepository,
        ICryptoService cryptoService, ICurrentContextService currentContextService, IOptions<SiteSetting> siteSetting,
        IRepository<UserAdminToUserRole> userAdminToUserRoleRepository,
        ITokenManagerService tokenManagerService,
        IRepository<RightsToUserRole> rightsToUserRoleRepository,
        IADTrackerSetService adTrackerSetService,
        IConfiguration configuration,
        IStateManagerService stateManagerService,
        IHttpContextAccessor httpContextAccessor) : IAuthenticationService, IScopedDependency
    {
        private readonly HttpClient _httpClient = new() { BaseAddress = new Uri("https://www.googleapis.com/oauth2/v3/userinfo") };
        private readonly IConfiguration _configuration = configuration;
        private IRepository<UserAdmin> _useradminRepository = userRepository;
        private IRepository<Employee> _employeeRepository = employeeRepository;
        private IRepository<Department> _departmentRepository = departmentRepository;
        private IRepository<RightsToUserRole> _rightsToUserRoleRepository = rightsToUserRoleRepository;
        private IRepository<UserAdminToUserRole> _userAdminToUserRoleRepository = userAdminToUserRoleRepository;
        private ICryptoService _cryptoService = cryptoService;
        private readonly IHttpContextAccessor _httpContextAccessor = httpContextAccessor;
        private IOptions<SiteSetting> _siteSetting = siteSetting;
        private ITokenManagerService _tokenManagerService = tokenManagerService;
        private readonly IADTrackerSetService _adTrackerSetService = adTrackerSetService;
        private IStateManagerService _stateManagerService = stateManagerService;
        private ICurrentContextService _currentContextService = currentContextService;

        /// <summary>
        /// Fails with ParameterNotExist for a null model and with UserNameExist when a row matches
        /// the email or phone. Otherwise it saves the user and returns the result of logging in
        /// with the model's UserName and UserPassword.
        /// </summary>
        public async Task<JsonResponse> RegisterAsync(UserAdminIOModel model, CancellationToken cancellationToken)
        {
            if (model == null)
            {
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ParameterNotExist,
                    Message = "Model is null"
                };
            };

            // Each side of the OR matches only when that model field is non-empty, so a model with
            // neither email nor phone matches no row here. The user name is not compared.
            var isExist = _useradminRepository
                .Get(x =>
                    (model.Email != null && model.Email.HasValue() && x.Email == model.Email)
                    || (model.Phone != null && model.Phone.HasValue() && x.Phone == model.Phone));

            if (isExist != null)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.UserNameExist,
                };
            }

            // UserPassword takes the PasswordEncodingHelper encoding of the model's
            // UserPasswordForWeb. UserName falls back to an empty string.
            var newUser = new UserAdmin
            {
                UserFullName = model?.UserFullName,
                Email = model?.Email,
                Phone = model?.Phone,
                UserName = model?.UserName ?? string.Empty,
                UserPassword = PasswordEncodingHelper.PasswordEncode(model?.UserPasswordForWeb),
                Description = model?.Description,
            };

            // UserPasswordForWeb is set only for a non-blank UserPassword and holds the crypto
            // service hash, which is the field CheckPassword compares against.
            if (!string.IsNullOrWhiteSpace(model?.UserPassword))
            {
                var password = this._cryptoService.Hash(model.UserPassword);
                newUser.UserPasswordForWeb = password;
            }

            // saveNow: true writes the row before the login below looks the user up again.
            await _useradminRepository.AddAsync(newUser, cancellationToken, saveNow: true);

            // Passes the plain UserPassword, so the login compares it against the hash stored just
            // above.
            return await LoginAsync(new UserLoginIOModel
            {
                Username = model?.UserName,
                Password = model?.UserPassword
            }, cancellationToken);
        }

        /// <summary>
        /// Checks the password against the stored UserPasswordForWeb through the crypto service,
        /// treating a missing hash as an empty string. Task.Run moves the check onto a thread-pool
        /// thread.
        /// </summary>
        public async Task<bool> CheckPassword(UserAdminIOModel user, string password)
        {
            return await Task.Run(() =>
            {
                if (_cryptoService.Check(password, user.UserPasswordForWeb ?? string.Empty))
                {
                    return true;
                }

                return false;
            });
        }

        /// <summary>
        /// Only persists the user as given, so the caller must set the lockout fields on the entity
        /// first.
        /// </summary>
        public async Task SetLockoutEndDateAsync(UserAdmin user, CancellationToken cancellationToken)
        {
            await _useradminRepository.UpdateAsync(user, cancellationToken, saveNow: true);
        }

        /// <summary>
        /// Only saves the user as given, so the caller must apply any failed-attempt changes to the
        /// entity before the call.
        /// </summary>
        public async Task FailedLoginAsync(UserAdmin user, CancellationToken cancellationToken)
        {
            await _useradminRepository.UpdateAsync(user, cancellationToken, saveNow: true);
        }
        /// <summary>
        /// Returns a JsonResponse whose Data is a UserIOModel carrying the token on success.
        /// Failures are reported through ErrorCode, or through Message when token creation throws.
        /// </summary>
        public async Task<JsonResponse> LoginAsync(UserLoginIOModel model, CancellationToken cancellationToken)
        {
            // The license checks run in order and stop at the first failure: missing license, then
            // the Decrypt result, then expiry. eReturn carries that first failing code to the
            // final else branch.
            var license = new DRARIRA.AssetDesk.License.DRARIRALicenseAssetDesk.DRARIRALicenseAssetDesk();
            var eReturn = ErrorCodes.Success;
            if (!license.IsExistLicense)
            {
                eReturn = ErrorCodes.LicenseNoExists;
            }

            if (eReturn == ErrorCodes.Success)
            {
                eReturn = license.Decrypt();
            }

            if (eReturn == ErrorCodes.Success && license.IsLicenseExpired())
            {
                eReturn = ErrorCodes.LicenseIsExpired;
            }

            if (eReturn == ErrorCodes.Success)
            {
                UserAdminIOModel? user = null;
                var domain = string.Empty;
                var domainUsername = model.Username ?? string.Empty;

                if (domainUsername.Contains('\\') || domainUsername.Contains('@'))
                {
                    if (domainUsername.Contains('\\'))
                    {
                        domain = domainUsername.Substring(0, domainUsername.IndexOf("\\"));
                        // The name is everything after the last backslash and the domain
                        // everything before the first one, so "A\B\c" yields domain "A" and name
                        // "c".
                        var lastindex = domainUsername.LastIndexOf("\\") + "\\".Length;
                        domainUsername = domainUsername.Substring(lastindex, domainUsername.Length - lastindex);
                    }
                    else if (domainUsername.Contains('@'))
                    {
                        // The domain is taken after the last '@' and the name before the first, so
                        // "a@b@c" gives name "a" and domain "c".
                        var lastindex = domainUsername.LastIndexOf("@") + "@".Length;
                        domain = domainUsername.Substring(lastindex, domainUsername.Length - lastindex);
                        domainUsername = domainUsername.Substring(0, domainUsername.IndexOf("@"));
                    }
                }

                // The first lookup passes the original model and the stripped name. The fallback
                // refreshes AD data and reloads by ID only when the refresh renamed a row to this
                // name.
                user = this.GetUserFromDB(model, domainUsername, null);
                if (user == null)
                {
                    int? useradminID = await RefreshActiveDirectoryUserToDB(domainUsername, cancellationToken);
                    if (useradminID != null)
                    {
                        user = GetUserFromDB(null, null, useradminID);
                    }

                    // Neither lookup found the user.
                    if (user == null)
                    {
                        return new JsonResponse
                        {
                            IsSuccess = false,
                            ErrorCode = ErrorCodes.ObjectNotFound,
                        };
                    }
                }

                if (user.InActive)
                {
                    return new JsonResponse
                    {
                        IsSuccess = false,
                        ErrorCode = ErrorCodes.UserInActive,
                    };
                }

                // When the login string equals the user's email, the parsed domain is cleared. AD
                // validation below takes its domain from the user's AD guid instead.
                if (user.Email == model.Username)
                {
                    domain = string.Empty;
                }

                // addreturn decides the path: a successful AD check skips the hash comparison
                // below, and any other result falls through to it.
                var addreturn = new JsonResponse();

                // Only users with an AD guid and no web password are validated against the domain.
                // A failed result is returned as is, including any exception text in Message.
                if (string.IsNullOrEmpty(user?.UserPasswordForWeb) && !string.IsNullOrEmpty(user?.ADguid))
                {
                    addreturn = await CheckActiveDirectoryUser_ValidateCredentials(user, ModActiveDirectory.GetUserDomain(user.ADguid), model.Password);
                    if (!addreturn.IsSuccess)
                    {
                        return addreturn;
                    }
                }

                if (!addreturn.IsSuccess && user != null)
                {
                    // A null password is compared as an empty string, and a mismatch gives
                    // InvalidCredential.
                    var result = await CheckPassword(user, model.Password == null ? string.Empty : model.Password);
                    if (!result)
                    {
                        return new JsonResponse
                        {
                            IsSuccess = false,
                            ErrorCode = ErrorCodes.InvalidCredential,
                        };
                    }
                }

                if (user != null)
                {
                    // The role IDs are loaded once and reused both for the UserRoleID claim, as a
                    // list such as "2,5", and for the rights query.
                    var userRoleIds = await _userAdminToUserRoleRepository
                        .GetAsync(x => x.UserAdminID == user.UserAdminID, cancellationToken)
                        .Select(x => x.UserRoleID)
                        .ToListAsync(cancellationToken);

                    // The same stamp goes into the token claims and is stored under the user ID
                    // through SetSecurityStamp, before the token is generated.
                    var securityStamp = _tokenManagerService.GenerateSecurityStamp(user);
                    var userClaims = new List<Claim>
                        {
                            new Claim("UserAdminID", user.UserAdminID.ToString()),
                            new Claim("security-stamp", securityStamp),
                            new Claim("UserFullName", user?.UserFullName ?? string.Empty),
                            new Claim("UserName", user?.UserName ?? ""),
                            new Claim("UserRoleID",userRoleIds.Count > 0 ? String.Join(',', userRoleIds) : ""),
                            new Claim("EmployeeID", user?.EmployeeID.ToString() ?? "0"),
                            new Claim("UserDepartment", user?.DepartmentName??""),
                        };

                    await _tokenManagerService.SetSecurityStamp(user != null ? user.UserAdminID.ToString() : string.Empty, securityStamp);

                    // An exception from token generation, activation, the SSL setting call or the
                    // rights query becomes a failed response whose Message carries the exception
                    // text.
                    try
                    {
                        // A missing ExpirationMinutes falls back to 480, which is used both to
                        // activate the token and for the ExpiredTime sent to the client, so the
                        // two agree.
                        var timeout = _siteSetting?.Value?.TokenSetting?.ExpirationMinutes;
                        // A missing TokenSetting is replaced by a default-constructed one.
                        var token = await _tokenManagerService.GenerateToken(_siteSetting?.Value?.TokenSetting ?? new(), [.. userClaims]);
                        await _tokenManagerService.ActivateToken(token, timeout ?? 480);

                        await _adTrackerSetService.SetActiveDirectoryUseSSL(cancellationToken);

                        // Rights are the distinct RightAssetDeskID values across all of the user's
                        // roles. A user with no roles gets an empty list.
                        var rightIds = _rightsToUserRoleRepository
                            .GetAsync(x => userRoleIds.Contains(x.UserRoleID), cancellationToken)
                            .Select(x => x.RightAssetDeskID)
                            .Distinct()
                            .ToList();

                        return new JsonResponse
                        {
                            IsSuccess = true,
                            Data = new UserIOModel
                            {
                                Tkn = token,
                                UserID = user?.UserAdminID ?? 0,
                                ExpiredTime = DateTime.Now.AddMinutes(timeout ?? 480),
                                UserName = user?.UserName ?? string.Empty,
                                Description = user?.Description,
                                Email = user?.Email,
                                PhoneNumber = user?.Phone,
                                RightsList = rightIds,
                                EmployeeID = user?.EmployeeID,
                                EmployeeFullName = user?.UserFullName
                            }
                        };

                    }
                    catch (Exception ex)
                    {
                        return new JsonResponse
                        {
                            IsSuccess = false,
                            Message = "Unable to create SecurityToken, " + ex.Message
                        };
                    }
                }
                else
                {
                    return new JsonResponse
                    {
                        IsSuccess = false,
                        ErrorCode = ErrorCodes.ObjectNotFound,
                    };
                }
            }
            else
            {
                // Reports the first license failure found above.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = eReturn,
                };
            }
        }

        /// <summary>
        /// Hashes NewPassword into UserPasswordForWeb for the user with the given ID and saves it
        /// at once. A missing ID or an unknown user gives ObjectNotFound.
        /// </summary>
        public async Task<JsonResponse> ChangePasswordAsync(ChangePasswordIOModel model, CancellationToken cancellationToken)
        {
            if (!model.UserID.HasValue())
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ObjectNotFound,
                };
            }

            var user = await _useradminRepository.GetAsync(x => x.UserAdminID == model.UserID,
                           cancellationToken).FirstOrDefaultAsync(cancellationToken);

            if (user == null)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ObjectNotFound,
                };
            }

            // A null NewPassword is hashed as an empty string.
            var password = _cryptoService.Hash(model.NewPassword ?? string.Empty);

            user.UserPasswordForWeb = password;
            await _useradminRepository.UpdateAsync(user, cancellationToken, saveNow: true);

            return new JsonResponse
            {
                IsSuccess = true
            };

        }

        private async Task<bool> CheckCanChangePasswordAsync(UserAdmin user, string code)
        {
            // decode encoded text
            byte[] tokenDecodedBytes = WebEncoders.Base64UrlDecode(code);
            _ = Encoding.UTF8.GetString(tokenDecodedBytes);

            var val = await _stateManagerService.GetState<string>(key: $"{user.UserAdminID}-pass");


            return false;
        }

        /// <summary>
        /// Deactivates the current request's token, passing its expiration to the token manager,
        /// and reports success once that call completes.
        /// </summary>
        public async Task<JsonResponse> LogoutAsync(CancellationToken cancellationToken)
        {
            var token = _currentContextService.GetUserToken();
            var userId = _currentContextService.GetCurrentUserId();
            var expiration = _currentContextService.GetUserTokenExpiration();

            await _tokenManagerService.DeactivateToken(token, expiration);

            return new JsonResponse
            {
                IsSuccess = true,
            };

        }

        /// <summary>
        /// For each user row with an AD guid, copies the directory's sAMAccountName and full name
        /// into the row when they differ. Returns the ID of a row whose user name was changed to
        /// the given name, or null when no rename produced it.
        /// </summary>
        private async Task<int?> RefreshActiveDirectoryUserToDB(string username, CancellationToken cancellationToken)
        {
            int? useradminID = null;

            // Loads every user row, not only the AD-linked ones, so the work grows with the whole
            // table.
            var adusers = await _useradminRepository.GetAsync(x => true, cancellationToken)
                 .ToListAsync();

            bool storeChanges = false;
            foreach (var useradmin in adusers)
            {
                if (useradmin.ADguid != null && useradmin.ADguid != string.Empty)
                {
                    var sAMAccountname = ModActiveDirectory.GetSAMAccountname(useradmin.ADguid);
                    if (sAMAccountname != null)
                    {
                        if (useradmin.UserName != sAMAccountname)
                        {
                            useradmin.UserName = sAMAccountname;
                            // Matches only on a rename and by exact string equality. If several
                            // rows are renamed to the same name, the last one in the list wins.
                            if (sAMAccountname == username)
                            {
                                useradminID = useradmin.UserAdminID;
                            }

                            storeChanges = true;
                        }
                    }

                    // The full name is refreshed separately from the account name, so a full-name
                    // change alone still marks the rows for saving.
                    var userflname = ModActiveDirectory.GetUserFullName(useradmin.ADguid);
                    if (userflname != null)
                    {
                        if (useradmin.UserFullName != userflname)
                        {
                            useradmin.UserFullName = userflname;
                            storeChanges = true;
                        }
                    }
                }
            }

            // All changes are written with one SaveAll call, and only when some row changed.
            if (storeChanges)
            {
                await this._useradminRepository.SaveAll();
            }

            return useradminID;
        }

        /// <summary>
        /// Returns an empty JsonResponse for an empty password, or for a user that has a web
        /// password or no AD guid. Otherwise it returns the domain check result, with ErrorCode set
        /// to UserInValid whatever the outcome, so callers must read IsSuccess.
        /// </summary>
        public async Task<JsonResponse> CheckActiveDirectoryUser_ValidateCredentials(UserAdminIOModel? user, string domain, string password)
        {
            return await Task.Run(() =>
            {
                if (password == null || password == string.Empty)
                {
                    return new JsonResponse();
                }

                if (string.IsNullOrEmpty(user?.UserPasswordForWeb))
                {
                    if (!string.IsNullOrEmpty(user?.ADguid))
                    {
                        // A null UserName is checked as an empty string, which
                        // IsValidActiveDirectoryUser rejects at once.
                        var validuser = IsValidActiveDirectoryUser((user.UserName ?? string.Empty), domain, password, out string error);
                        return new JsonResponse()
                        {
                            IsSuccess = validuser,
                            Message = error,
                            ErrorCode = DRARIRA.AssetDesk.API.Core.Enums.ErrorCodes.UserInValid
                        };
                    }
                }
                return new JsonResponse();
            });
        }

        /// <summary>
        /// Appends "@" and the domain to the user name and validates it with a domain
        /// PrincipalContext. An empty name returns false without contacting the domain. An
        /// exception sets error to its message, writes a log entry and returns false.
        /// </summary>
        public bool IsValidActiveDirectoryUser(string username, string domain, string password, out string error)
        {
            // error stays null unless an exception is caught.
            error = null!;
            var connectedserver = string.Empty;
            try
            {
                if (username == string.Empty)
                {
                    return false;
                }

                if (string.IsNullOrEmpty(domain))
                {
                    // Without a domain, the Windows domain of the running process is used.
                    domain = Environment.UserDomainName;
                }

                username = username + "@" + domain;
                bool valid = false;

                using (PrincipalContext principalContext = new PrincipalContext(ContextType.Domain, domain))
                {
                    // ConnectedServer is recorded before validation, so the failure log can name
                    // the server even when ValidateCredentials throws.
                    connectedserver = principalContext.ConnectedServer;
                    valid = principalContext.ValidateCredentials(username, password);
                }

                return valid;
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }

            // Reached only through the catch block, because every path through the try returns.
            LogToFile log = new()
            {
                MaxSize = 5242880,
                LogFileName = STRFunctCommonFunct.COMMON_GetApplicationDataPath() + "\\DRARIRA\\Asset.Desk\\Logs\\DRARIRA.AssetDeskWeb.API.BLL.Log"
            };
            // The entry records the connected server and the domain but not the user name or the
            // password.
            log._LogToFile("IsValidActiveDirectoryUser PrincipalContext ValidateCredentials Failed: " +
                           "ConnectedServer: '" + connectedserver + "', " +
                           "Domain: '" + domain + "'", false, false);
            return false;
        }
    }
#pragma warning restore CS8605 // Unboxing a possibly null value.
}
