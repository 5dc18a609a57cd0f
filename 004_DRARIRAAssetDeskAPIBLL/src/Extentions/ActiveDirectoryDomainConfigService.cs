/*
 * Reads the stored domain settings through the injected settings service and maps each row to a
 * DomainConfig, decoding its password. On failure it returns null and keeps the service's message
 * in errorMessage.
 */
using DRARIRA.ActiveDirectory.Interfaces;
using DRARIRA.ActiveDirectory.Model;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;
using DRARIRA.CommonFunct.Classes;

namespace DRARIRA.AssetDesk.API.BLL.Extentions
{
    public class ActiveDirectoryDomainConfigService : IDomainConfigDataService
    {
        private readonly IADLoaderSettingsDomainService _adloadersettingsdomainService;
        /// <summary>
        /// Written only when the lookup fails, and readable by derived classes.
        /// </summary>
        protected string errorMessage;

        public ActiveDirectoryDomainConfigService(IADLoaderSettingsDomainService adloadersettingsdomainService)
        {
            _adloadersettingsdomainService = adloadersettingsdomainService;
        }

        public async Task<List<DomainConfig>> GetDomainConfigSetting()
        {
            var response = await _adloadersettingsdomainService.GetAsync(default, 0, -1);

            // A null response also fails this test, which leaves errorMessage null.
            if (response?.IsSuccess == true)
            {
                var data = (List<ADLoaderSettingsDomainIOModel>)response?.Data;

                // If Data is null, the result is null even on success. A null IsImpersonation
                // becomes false.
                var domainConfigs = data?.Select(row => new DomainConfig
                {
                    Domain = row.ADDomain,
                    Server = row.ADServer,
                    UseWindowsAuthentication = row.IsImpersonation.GetValueOrDefault(),
                    UserName = row.ADUserName,
                    Password = PasswordEncodingHelper.PasswordDecode(row.ADPassword)
                }).ToList();

                return await Task.FromResult(domainConfigs);
            }

            errorMessage = response?.Message;
            return null;
        }
    }

}
