// The namespaces that the service files of this project use without naming them.
global using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
global using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
global using DRARIRA.AssetDesk.API.Core.Autofac;
global using DRARIRA.AssetDesk.API.Core.Data;
global using DRARIRA.AssetDesk.API.Core.Enums;
global using DRARIRA.AssetDesk.API.Core.Response;
global using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
global using DRARIRA.CommonFunct.Classes;
global using Microsoft.EntityFrameworkCore;
