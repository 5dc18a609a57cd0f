using System.Collections.Generic;
using System;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report
{
    /// <summary>
    /// Data starts as an empty list, so it is not null unless replaced. DicColumnTypeCode,
    /// UserDefInfosSettings and the child model have no initializer and may be null.
    /// </summary>
    public class RtReportExpandoDataResponseModel
    {
        public Dictionary<string, TypeCode> DicColumnTypeCode { get; set; }
        public List<Dictionary<string, Object>> Data { get; set; } = new List<Dictionary<string, object>>();

        /// <summary>
        /// 2023-06-13  - pro vracení nastavení pole UserDef.
        /// Toto je pole, které je možné podle požadavku načíst do appky.
        /// </summary>
        public List<UserDefInfosSettingIOModel> UserDefInfosSettings { get; set; }

        /// <summary>
        /// Lze načíst ještě jedna data a to při nadřazeném - subreportu
        /// </summary>
        public RtReportExpandoDataChildResponseModel rtReportExpandoDataChild { get; set; }
    }

    /// <summary>
    /// This has the same shape as the parent but without a child property of its own, so nesting
    /// stops at one level.
    /// </summary>
    public class RtReportExpandoDataChildResponseModel
    {
        public Dictionary<string, TypeCode> DicColumnTypeCode { get; set; }
        public List<Dictionary<string, Object>> Data { get; set; } = new List<Dictionary<string, object>>();

        /// <summary>
        /// 2023-06-13  - pro vracení nastavení pole UserDef.
        /// Toto je pole, které je možné podle požadavku načíst do appky.
        /// </summary>
        public List<UserDefInfosSettingIOModel> UserDefInfosSettings { get; set; }
    }
}
