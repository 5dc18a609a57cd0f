/*
 * Builds sample CloudEmployeeModel objects from embedded semicolon-separated text to supply rows
 * for a CSV export layout. CreateMOCKData splits the text into rows and fields and walks T's
 * public instance properties in name order. It assigns field n to the n-th property through the
 * reflection-based SetValue extension. Each field is converted according to its property's type.
 * Any exception ends the load and returns the employees built so far.
 */
namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Loader;

using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
using System.Collections.Generic;
using System;
using System.Reflection;
using System.Linq;

internal static class ObjectExtensions
{
    /// <summary>
    /// Finds a public instance property by its exact, case-sensitive name. If no such property
    /// exists, nothing happens; a value of the wrong type makes PropertyInfo.SetValue throw.
    /// </summary>
    public static void SetValue(this object obj, string name, object value)
    {
        PropertyInfo? prop = obj.GetType().GetProperty(name);
        prop?.SetValue(obj, value);
    }
}

public class LoaderMOCKData
{
    /// <summary>
    /// Fields are matched by position to T's properties sorted by name. Text values are quoted,
    /// absent values are the bare token NULL, and booleans and dates are unquoted. The text also
    /// ends with \r\n, so splitting yields one trailing empty row.
    /// </summary>
    static string _csvdata = "\"ffb710aa-fffd-49e6-be2e-e2bf99b19406\";NULL;NULL;NULL;NULL;NULL;NULL;NULL;NULL;\"Asset.Desk Demo User\";False;True;NULL;\"Demo User\";NULL;False;NULL;NULL;\"Asset.Desk\";NULL;\"ad-demo@demo-tenant.example\"\r\n\"3145bf95-542b-4fb0-8ba7-328bfa7dcfee\";NULL;NULL;NULL;NULL;NULL;NULL;\"amuster@demo-tenant.example\";NULL;\"Anna Muster\";False;True;NULL;\" Muster\";NULL;False;NULL;NULL;\"Anna\";NULL;\"amuster@demo-tenant.example\"\r\n\"501c6c8c-388f-4d0f-abea-852265a3a0a2\";NULL;NULL;NULL;NULL;NULL;NULL;NULL;NULL;\"appv-test\";False;True;NULL;\"appv-test\";NULL;False;NULL;NULL;;NULL;\"appv-test@demo-tenant.example\"\r\n\"7f0a60be-5e52-4e81-a820-b8b06d335309\";NULL;NULL;NULL;NULL;NULL;NULL;\"bbeispiel@demo-tenant.example\";NULL;\"Ben Beispiel\";False;True;NULL;\"Beispiel\";NULL;False;NULL;NULL;\"Ben\";NULL;\"bbeispiel@demo-tenant.example\"\r\n\"99cf846a-b3fe-469e-b89b-98ef2744c7a7\";NULL;NULL;NULL;NULL;NULL;NULL;\"csample@demo-tenant.example\";NULL;\"Chris Sample\";False;True;NULL;\"Sample\";NULL;False;NULL;NULL;\"Chris\";NULL;\"csample@demo-tenant.example\"\r\n\"af2baeac-8379-4fd7-abdc-e81a8fb24134\";NULL;NULL;NULL;NULL;NULL;NULL;\"dtester@demo-tenant.example\";NULL;\"Dana Tester\";False;True;NULL;\"Tester\";NULL;False;NULL;NULL;\"Dana\";NULL;\"dtester@demo-tenant.example\"\r\n\"ab39ae65-a9a2-4379-833e-b22300dd34dc\";NULL;NULL;NULL;NULL;NULL;NULL;\"dexample@demo-tenant.example\";NULL;\"Dave Example\";False;True;NULL;\"Example\";NULL;False;NULL;NULL;\"Dave\";NULL;\"dexample@demo-tenant.example\"\r\n\"4349aac7-4c55-4a3e-904a-960cdf02b95f\";NULL;NULL;NULL;NULL;NULL;NULL;\"edemo@demo-tenant.example\";NULL;\"Eva Demo\";False;True;NULL;\"Demo\";NULL;False;NULL;NULL;\"Eva\";NULL;\"edemo@demo-tenant.example\"\r\n\"e9c06829-e8ad-4808-864b-c15bc7c3ca86\";NULL;NULL;NULL;NULL;NULL;NULL;\"drarira.service@demo-tenant.example\";NULL;\"drarira service\";False;True;NULL;\"service\";NULL;False;NULL;NULL;\"drarira\";NULL;\"drarira.service@demo-tenant.example\"\r\n\"f6ff3437-3230-4af7-a9d9-de6e5d9a2979\";NULL;NULL;NULL;NULL;NULL;NULL;\"fmock@demo-tenant.example\";NULL;\"Finn Mock\";False;True;NULL;\" Mock\";NULL;False;NULL;NULL;\"Finn\";NULL;\"fmock@demo-tenant.example\"\r\n\"d3c575e8-801f-4514-9b1e-0e674763baea\";NULL;NULL;NULL;NULL;NULL;NULL;NULL;NULL;\"Guac User\";False;True;NULL;\"User\";NULL;False;NULL;NULL;\"Guac\";NULL;\"guacuser@demo-tenant.example\"\r\n\"483783ba-33da-4073-b635-7322a7b3846b\";NULL;NULL;NULL;NULL;NULL;NULL;NULL;NULL;\"Install Desk Benutzer\";False;True;NULL;\" Desk Benutzer\";NULL;False;NULL;NULL;\"Install Desk Benutzer\";NULL;\"id-demo@demo-tenant.example\"\r\n\"c49cd2c1-bb35-4af5-8ee6-a5e9b7bd271b\";NULL;\"DRARIRA\";NULL;30.09.2007 22:00:00;NULL;\"Automotive\";\"g.probe@company.example\";NULL;\"GretaP\";False;True;NULL;\"Probe\";\"Nürnberg\";False;NULL;\"+26\";\"Greta\";NULL;\"gprobe@demo-tenant.example\"\r\n\"5ea87130-c6fe-4538-aa7d-46150d6b6e86\";NULL;NULL;NULL;NULL;NULL;NULL;\"hfiktiv@demo-tenant.example\";NULL;\"hanna fiktiv\";False;True;NULL;\"fiktiv\";NULL;False;NULL;NULL;\"hanna\";NULL;\"hfiktiv@demo-tenant.example\"\r\n\"8be3b393-1fe5-461a-a620-362b14bd137e\";NULL;NULL;NULL;NULL;NULL;NULL;\"ivorlage@demo-tenant.example\";NULL;\"Ida Vorlage\";False;True;NULL;\"Vorlage\";NULL;False;NULL;NULL;\"Ida\";NULL;\"ivorlage@demo-tenant.example\"\r\n\"91c47395-c887-4d19-a1e7-e9b5c200250f\";NULL;NULL;NULL;NULL;NULL;NULL;\"jdummy@demo-tenant.example\";NULL;\"Jan Dummy\";False;True;NULL;\" Dummy\";NULL;False;NULL;NULL;\"Jan\";NULL;\"jdummy@demo-tenant.example\"\r\n\"9eea7688-38e6-4765-9c38-e47bb6562659\";NULL;NULL;NULL;NULL;NULL;\"Büro\";\"ktestperson@demo-tenant.example\";NULL;\"Kim Testperson\";False;True;NULL;\"Testperson\";NULL;False;NULL;NULL;\"Kim\";NULL;\"ktestperson@demo-tenant.example\"\r\n\"c1595298-0f90-4b84-aa2c-6c720ebdd160\";NULL;NULL;NULL;NULL;NULL;NULL;\"lbeispielmann@demo-tenant.example\";NULL;\"lars beispielmann\";False;True;NULL;\"beispielmann\";NULL;False;NULL;NULL;\"lars\";NULL;\"lbeispielmann@demo-tenant.example\"\r\n\"9d513097-0696-4ecc-aea7-5ea6282f3190\";NULL;NULL;NULL;NULL;NULL;NULL;NULL;NULL;\"share point\";False;True;NULL;\"point\";NULL;False;NULL;NULL;\"share\";NULL;\"sharepoint@demo-tenant.example\"\r\n\"5d879c96-d619-4648-8e3f-bc2159684e09\";NULL;NULL;NULL;NULL;NULL;NULL;\"mmusterfrau@demo-tenant.example\";NULL;\"mia musterfrau\";False;True;NULL;\" musterfrau\";NULL;False;NULL;NULL;\"mia\";NULL;\"mmusterfrau@demo-tenant.example\"\r\n\"d037071d-37c0-43c1-867a-2c27a2d75fc4\";NULL;NULL;NULL;NULL;NULL;NULL;NULL;NULL;\"On-Premises Directory Synchronization Service Account\";False;True;NULL;\" Directory Synchronization Service Account\";NULL;False;NULL;NULL;\"On-Premises\";NULL;\"Sync_DRARIRA-DC1_b9d0fc0677fe@demo-tenant.example\"\r\n\"ac42ffe6-a4ad-4287-b389-36ec74a66631\";NULL;NULL;NULL;NULL;NULL;NULL;NULL;NULL;\"test test\";False;True;NULL;\"test\";NULL;False;NULL;NULL;\"test\";NULL;\"test@demo-tenant.example\"\r\n\"4e05fc67-2e13-42aa-9ad9-aea83003f9a3\";NULL;NULL;NULL;NULL;NULL;NULL;\"nmustermann@demo-tenant.example\";NULL;\"Nils Mustermann\";False;True;NULL;\" Mustermann\";NULL;False;NULL;NULL;\"Nils\";NULL;\"nmustermann@demo-tenant.example\"\r\n\"a61c955a-d3fd-472c-b99d-f21a84ce3c3c\";NULL;NULL;NULL;NULL;NULL;NULL;\"otestmann@demo-tenant.example\";NULL;\"Ole Testmann\";True;True;NULL;\"Testmann\";NULL;False;NULL;NULL;\"Ole\";NULL;\"otestmann@demo-tenant.example\"\r\n\"37f939c0-f4e0-4f48-938b-c50f1e95b711\";NULL;NULL;NULL;NULL;NULL;NULL;NULL;NULL;\"Test\";False;True;NULL;\"Webdav\";NULL;False;NULL;NULL;\"webdavtest\";NULL;\"webdavtest@demo-tenant.example\"\r\n\"6561bd2d-768d-4082-a200-9146871998b0\";NULL;NULL;NULL;NULL;NULL;NULL;\"pplatzhalter@demo-tenant.example\";NULL;\"Paul Platzhalter\";False;True;NULL;\"Platzhalter\";NULL;False;NULL;NULL;\"Paul\";NULL;\"pplatzhalter@demo-tenant.example\"\r\n";

    /// <summary>
    /// Creates a mock data for CSV export to define the column list
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public static List<CloudEmployeeModel> CreateMOCKData<T>()
    {
        var emplist = new List<CloudEmployeeModel>();
        try
        {
            var csv_rows = _csvdata.Split("\r\n");
            // Sorting by name makes the column order independent of declaration order. Adding,
            // removing or renaming a property of T shifts every later column, so the text must
            // change with it.
            var properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance).OrderBy(p => p.Name);

            // The trailing empty row splits into one empty field, which goes to the first property
            // under the same type rules as any other field.
            foreach (var row in csv_rows)
            {
                CloudEmployeeModel emp = new CloudEmployeeModel();
                // Every semicolon splits, so a quoted value that contains one moves all following
                // fields one property to the right.
                var items = row.Split(";");
                var itemCounter = 0;

                // Properties are read from T but written to a CloudEmployeeModel by name. A
                // property of T that the employee model lacks is skipped by SetValue, but its
                // column is still used up.
                foreach (var propertyInfo in properties)
                {
                    // If a row has fewer fields than T has properties, the remaining properties
                    // keep their defaults. Surplus fields are ignored.
                    if (itemCounter >= items.Length) break;

                    // Process the property
                    if (items[itemCounter].ToString() == "NULL")
                    {
                        emp.SetValue(propertyInfo.Name, null);
                    }
                    else if (propertyInfo.PropertyType == typeof(bool) || propertyInfo.PropertyType == typeof(bool?))
                    {
                        // Convert.ToBoolean accepts True or False in any letter case. Any other
                        // text throws and ends the whole load through the catch below.
                        emp.SetValue(propertyInfo.Name, Convert.ToBoolean(items[itemCounter]));
                    }
                    else if (propertyInfo.PropertyType == typeof(DateTime) ||
                             propertyInfo.PropertyType == typeof(DateTime?))
                    {
                        // Convert.ToDateTime parses with the current culture, so how a date field
                        // is read depends on the culture of the running thread.
                        emp.SetValue(propertyInfo.Name, Convert.ToDateTime(items[itemCounter]));
                    }
                    else
                    {
                        // Strips the first and last character, which are the quotes. For example,
                        // the field "abc" has length 5, so Substring(1, 3) gives abc. An empty
                        // field, as between two semicolons, stays an empty string rather than
                        // failing on a negative length.
                        emp.SetValue(propertyInfo.Name,
                            (items[itemCounter].Length == 0)
                                ? items[itemCounter].ToString()
                                : items[itemCounter].Substring(1, items[itemCounter].Length - 2));
                    }

                    itemCounter++;
                }

                // An employee is added only after every field of its row has been assigned, so a
                // row that throws is never added.
                emplist.Add(emp);
            }
        }
        catch
        {
        }

        // Returns the rows completed before the first failure, or an empty list if the first row
        // fails. Callers cannot tell a partial list from a complete one.
        return emplist;
    }
}
