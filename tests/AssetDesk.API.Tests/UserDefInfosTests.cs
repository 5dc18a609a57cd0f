using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Nodes;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace AssetDesk.API.Tests;

/// <summary>
/// User-defined values (UserDefInfos routes, ADW_USERDEFINED_TableValue) of two kinds of objects. A field is set up
/// as the product's settings do it: a UserDefInfosSetting row; a field that is no text also gets its typed column.
/// </summary>
[Collection("Database")]
public class UserDefInfosTests(ApiFactory factory)
{
    private readonly string tag = Guid.NewGuid().ToString("N")[..8];

    [Fact]
    public async Task ValuesOfServiceTypesAndEmployeesAreStoredReadAgainAndListed()
    {
        await Field(TypeOfTableUserDefInfos.ServiceType, $"Note{tag}", null);
        await Field(TypeOfTableUserDefInfos.ServiceType, $"Price{tag}", "numeric");
        await Field(TypeOfTableUserDefInfos.Employee, $"Since{tag}", "timestamp");
        var service = await Add(new ServiceType { ServiceTypeName = $"S{tag}" });
        var employee = await Add(new Employee { Name = $"E{tag}" });
        var client = factory.ClientFor(1, "admin");

        var fields = await Get(client, 29, service.ServiceTypeID);
        Assert.Equal((int)TypeCode.Decimal, Named(fields, $"Price{tag}")["columnType"].GetValue<int>());
        Set(fields, $"Note{tag}", "O'Brien [x]");
        Set(fields, $"Price{tag}", 12.5);
        var since = await Get(client, 13, employee.EmployeeID);
        Set(since, $"Since{tag}", "2024-03-05T09:07:00");
        Assert.True((await Store(client, fields)).IsSuccess);
        Assert.True((await Store(client, since)).IsSuccess);
        // A second store changes the row already there.
        Set(fields, $"Price{tag}", 13);
        Assert.True((await Store(client, fields)).IsSuccess);

        fields = await Get(client, 29, service.ServiceTypeID);
        Assert.Equal(("O'Brien [x]", 13m), (Named(fields, $"Note{tag}")["value"].GetValue<string>(), Named(fields, $"Price{tag}")["value"].GetValue<decimal>()));
        Assert.Equal(new DateTime(2024, 3, 5, 9, 7, 0), Named(await Get(client, 13, employee.EmployeeID), $"Since{tag}")["valueConvertedInfo"]["valueDateTime"].GetValue<DateTime>());
        var list = await client.GetAsync("api/ServiceType/GetFullInfoList").ReadResponse<JsonElement>();
        var row = list.Data.GetProperty("data").EnumerateArray().Single(x => x.GetProperty("ServiceTypeName").GetString() == $"S{tag}");
        Assert.Equal("O'Brien [x]", row.GetProperty($"Note{tag}").GetString());
        Assert.Contains(list.Data.GetProperty("userDefInfosSettings").EnumerateArray(), x => x.GetProperty("columnName").GetString() == $"Price{tag}");
    }

    [Fact]
    public async Task AValueOfTheWrongTypeAnswersTheErrorAndKeepsTheStoredValue()
    {
        await Field(TypeOfTableUserDefInfos.ServiceType, $"Count{tag}", "bigint");
        var service = await Add(new ServiceType { ServiceTypeName = $"W{tag}" });
        var client = factory.ClientFor(1, "admin");
        var fields = await Get(client, 29, service.ServiceTypeID);
        Set(fields, $"Count{tag}", 7);
        Assert.True((await Store(client, fields)).IsSuccess);

        Set(fields, $"Count{tag}", "seven");
        var answer = await Store(client, fields);
        Assert.Equal((false, ErrorCodes.SystemError), (answer.IsSuccess, (ErrorCodes)(int)answer.ErrorCode));
        Assert.Equal(7, Named(await Get(client, 29, service.ServiceTypeID), $"Count{tag}")["value"].GetValue<long>());
    }

    /// <summary>A field of the given kind; columnType: the column the settings' maker adds for a field that is no text.</summary>
    private static async Task Field(TypeOfTableUserDefInfos kind, string name, string columnType)
    {
        using var db = TestDatabase.NewContext();
        db.Add(new UserDefInfosSetting { UserDefInfosTableType = (int)kind, ColumnName = name, Caption = name });
        await db.SaveChangesAsync();
        if (columnType != null)
            await db.Database.ExecuteSqlRawAsync($"ALTER TABLE \"UserDefInfos{kind}\" ADD COLUMN \"{name}\" {columnType}");
    }

    private static async Task<T> Add<T>(T entity) where T : class
    {
        using var db = TestDatabase.NewContext();
        db.Add(entity);
        await db.SaveChangesAsync();
        return entity;
    }

    private static async Task<JsonArray> Get(HttpClient client, int kind, long id)
        => (await client.GetAsync($"api/UserDefInfos/GetByTableTypeAndID/{kind}/{id}").ReadResponse<JsonArray>()).Data;

    private static Task<DRARIRA.AssetDesk.API.Core.Response.JsonResponse<object>> Store(HttpClient client, JsonArray fields)
        => client.PutAsJsonAsync("api/UserDefInfos/Store", fields).ReadResponse<object>();

    /// <summary>A new value, which the service converts by the field's column type (no converted values sent).</summary>
    private static void Set(JsonArray fields, string name, JsonNode value)
    {
        var field = Named(fields, name).AsObject();
        field["value"] = value;
        field.Remove("valueConvertedInfo");
    }

    private static JsonNode Named(JsonArray fields, string name) => fields.Single(x => x["columnName"].GetValue<string>() == name);
}
