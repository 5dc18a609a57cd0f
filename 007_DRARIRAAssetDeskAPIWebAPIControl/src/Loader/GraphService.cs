/*
 * Loads directory users and organization data from Microsoft Graph for a stored cloud setting and
 * maps each user to a CloudEmployeeModel. Both public methods first fetch the setting through the
 * cloud set service. On first use they build the Graph client and keep it in a field, so later
 * calls on the same instance reuse that client even with another settingId. Failures never escape
 * as exceptions: they come back as an unsuccessful JsonResponse carrying the exception message.
 */
namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Loader;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Azure.Identity;
using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
using DRARIRA.AssetDesk.API.BLL.Services.Loader;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.Graph;
using Microsoft.Graph.Models;

public class GraphService : IGraphService, IScopedDependency
{
    private readonly IADW_CloudSetService _cloudSetService;
    private GraphServiceClient _graphClient;

    public GraphService(IADW_CloudSetService cloudSetService)
    {
        _cloudSetService = cloudSetService;
    }

    /// <summary>
    /// Requests the users async.
    /// </summary>
    /// <param name="settingId">The setting identifier</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>JsonResponse&lt;CloudEmployeesIOModel&gt;.</returns>
    public async Task<JsonResponse<CloudEmployeesIOModel>> GetUsersAsync(int settingId,
        CancellationToken cancellationToken)
    {
        // Starts as a success that carries the requested setting id, so an empty directory still
        // reports IsSuccess true; the catch blocks below set it to false.
        JsonResponse<CloudEmployeesIOModel> response =
            new() { IsSuccess = true, Data = new CloudEmployeesIOModel() { SettingId = settingId } };

        try
        {
            CloudSettingsGraphModel cloudSettings = await _cloudSetService.GetLoaderData(settingId);

            if (_graphClient == null)
            {
                _graphClient = GraphClientFactory.BuildClient(cloudSettings);
            }

            UserCollectionResponse result = await _graphClient.Users.GetAsync(
                    config =>
                    {
                        // Only the fields listed by the cloud set service are requested; any User
                        // property left out comes back null to the mapper.
                        config.QueryParameters.Select = _cloudSetService.GraphUserSelectFields().ToArray();
                    }
            );

            if (result?.Value != null)
            {
                response.TotalCount = result.Value.Count;
                response.Data.EmployeeList = result.Value.Select(x => MapADUserToEmployee(x, cloudSettings)).ToList();

                // Graph returns users in pages. The next link is used as a complete URL until a
                // page has no next link or arrives without a value list.
                var link = result.OdataNextLink;
                while (link != null)
                {
                    var nextResult = await _graphClient.Users
                        .WithUrl(link)
                        .GetAsync();

                    if (nextResult?.Value != null)
                    {
                        link = nextResult.OdataNextLink;
                        response.Data.EmployeeList.AddRange(nextResult.Value.Select(x => MapADUserToEmployee(x, cloudSettings)));
                    }
                    else
                    {
                        link = null;
                    }
                }

                // TotalCount held the first page's size until now and is replaced by the count
                // over all pages.
                response.TotalCount = response.Data.EmployeeList.Count;
            }
        }
        catch (AuthenticationFailedException)
        {
            // Azure.Identity raises this when a token cannot be obtained, so credential problems
            // get their own error code instead of the generic AdError.
            response.IsSuccess = false;
            response.Message = "IncorrectCredentials";
            response.ErrorCode = ErrorCodes.AdIncorrectCredentials;
        }
        catch (Exception ex)
        {
            response.IsSuccess = false;
            response.Message = (ex.InnerException ?? ex).Message;
            response.ErrorCode = ErrorCodes.AdError;
        }

        return response;
    }

    /// <summary>
    /// Gets the organization information async.
    /// </summary>
    /// <param name="settingId">The Settings identifier.</param>
    /// <returns>JsonResponse.</returns>
    public async Task<JsonResponse> GetOrganizationAsync(int settingId)
    {
        JsonResponse response = new()
        {
            IsSuccess = true
        };

        try
        {
            CloudSettingsGraphModel cloudSettings = await _cloudSetService.GetLoaderData(settingId);

            if (_graphClient == null)
            {
                _graphClient = GraphClientFactory.BuildClient(cloudSettings);
            }

            //--------Tenant retrieval-------
            OrganizationCollectionResponse? result = await _graphClient.Organization.GetAsync();

            if (result?.Value != null)
            {
                // Data receives the full list of organizations Graph returns. With no value list,
                // Data stays unset and IsSuccess stays true.
                response.Data = result.Value;
            }
        }
        catch (Exception ex)
        {
            // No error code is set here, so callers can detect this failure only through IsSuccess
            // and Message.
            response.IsSuccess = false;
            response.Message = (ex.InnerException ?? ex).Message;
        }

        return response;
    }

    /// <summary>
    /// Builds one employee from a Graph user and fills a missing first or last name from the
    /// display name. For example, display name "Ab Cd" with no given name or surname gives PreName
    /// "Ab" and Name " Cd", which is trimmed later to "Cd".
    /// </summary>
    private CloudEmployeeModel MapADUserToEmployee(User adUser, CloudSettingsGraphModel settings)
    {
        var preName = adUser.GivenName ?? string.Empty;
        if (preName == string.Empty)
        {
            // The space index must be above zero, so a display name with no space, or one that
            // starts with a space, leaves the first name empty.
            if (adUser.DisplayName != null && adUser.DisplayName.IndexOf(" ") > 0)
            {
                preName = adUser.DisplayName.Substring(0, adUser.DisplayName.IndexOf(" "));
            }
        }

        var name = adUser.Surname ?? string.Empty;
        if (name == string.Empty)
        {
            if (adUser.DisplayName != null && adUser.DisplayName.IndexOf(" ") > 0)
            {
                name = adUser.DisplayName.Substring(adUser.DisplayName.IndexOf(" "));
            }
        }

        // When only a first name is known it moves into Name, so Name is never empty while a first
        // name exists.
        if (name == string.Empty && preName != string.Empty)
        {
            name = preName;
            preName = string.Empty;
        }

        // Department, location, cost center and room go through EmployeeMapperExtension with the
        // matching transfer option from the setting. OnPremisesSyncEnabled falls back to false
        // when Graph leaves it null.
        CloudEmployeeModel employee = new CloudEmployeeModel
        {
            Name = name?.Trim(),
            PreName = preName?.Trim(),
            GivenName = adUser.DisplayName?.Trim(),
            Email = adUser.Mail?.Trim(),
            DateIn = adUser.EmployeeHireDate?.DateTime,
            DateOut = adUser.EmployeeLeaveDateTime?.DateTime,

            UserName = adUser.UserPrincipalName,
            Personalnumber = adUser.EmployeeId,
            Mobile = adUser.MobilePhone,
            ADguid = adUser.Id,
            Fax = adUser.FaxNumber,
            Phone = adUser.BusinessPhones?.FirstOrDefault(),
            IsADDeactivated = !adUser.AccountEnabled,
            OnPremisesSyncEnabled = adUser.OnPremisesSyncEnabled.GetValueOrDefault(),
            UserType = adUser.UserType,
            Department = EmployeeMapperExtension.FetchDepartment(adUser, settings.TransferOptions.TransferDepartment),
            OfficeLocation = EmployeeMapperExtension.FetchLocation(adUser, settings.TransferOptions.TransferLocation),
            CostCenter = EmployeeMapperExtension.FetchCostCenter(adUser, settings.TransferOptions.TransferCostCenter),
            Room = EmployeeMapperExtension.FetchRoom(adUser, settings.TransferOptions.TransferRoom)
        };

        //Exclude / Include user
        employee.IsChecked =
            !settings.ExcludedList.Exists(x => x.ExternalId == employee.ADguid); //current employee not in the list

        return employee;
    }
}
