/*
 * Maps CSV import template settings between entity and IO model form, singly or as lists. Each
 * setting carries a file column number and caption alongside a table and column name. Every method
 * creates new target objects and assigns each listed property from the source without checks.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;









namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
    #region CSVImportTemplateSetting

        /// <summary>
        /// All ten properties, including CSVImportTemplateID, are copied as is. A null receiver
        /// throws NullReferenceException at the first property read.
        /// </summary>
        public static CSVImportTemplateSettingIOModel ToCSVImportTemplateSettingIOModel(this CSVImportTemplateSetting entity)
        {
            return new CSVImportTemplateSettingIOModel()

            {
                CSVImportTemplateSettingID = entity.CSVImportTemplateSettingID,
                CSVImportTemplateID = entity.CSVImportTemplateID,
                FileColumnNumber = entity.FileColumnNumber,
                FileColumnCaption = entity.FileColumnCaption,
                TableName = entity.TableName,
                ColumnName = entity.ColumnName,
                IsSpecifiedForUpdate = entity.IsSpecifiedForUpdate,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,

}
            ;
        }

        /// <summary>
        /// Does the reverse mapping. Members of the entity not named in the initializer keep their
        /// constructor defaults.
        /// </summary>
        public static CSVImportTemplateSetting ToCSVImportTemplateSetting(this CSVImportTemplateSettingIOModel model)
        {
            return new CSVImportTemplateSetting()

            {
                CSVImportTemplateSettingID = model.CSVImportTemplateSettingID,
                CSVImportTemplateID = model.CSVImportTemplateID,
                FileColumnNumber = model.FileColumnNumber,
                FileColumnCaption = model.FileColumnCaption,
                TableName = model.TableName,
                ColumnName = model.ColumnName,
                IsSpecifiedForUpdate = model.IsSpecifiedForUpdate,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,

}
            ;
        }

        /// <summary>
        /// Projects each element in order and materialises the result with ToList, so an empty
        /// input gives an empty output. A null list throws ArgumentNullException from Select, and a
        /// null element throws NullReferenceException.
        /// </summary>
        public static List<CSVImportTemplateSettingIOModel> ToCSVImportTemplateSettingIOModel(this List<CSVImportTemplateSetting> entity)
        {
            // The property list is repeated inline rather than delegating to the single-object
            // overload, so both need editing when a property is added.
            return entity.Select(x => new CSVImportTemplateSettingIOModel()

            {
                CSVImportTemplateSettingID = x.CSVImportTemplateSettingID,
                CSVImportTemplateID = x.CSVImportTemplateID,
                FileColumnNumber = x.FileColumnNumber,
                FileColumnCaption = x.FileColumnCaption,
                TableName = x.TableName,
                ColumnName = x.ColumnName,
                IsSpecifiedForUpdate = x.IsSpecifiedForUpdate,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,

})
            .ToList();
        }

        /// <summary>
        /// Runs the same projection in the opposite direction, producing one new entity per IO
        /// model.
        /// </summary>
        public static List<CSVImportTemplateSetting> ToCSVImportTemplateSetting(this List<CSVImportTemplateSettingIOModel> model)
        {
            return model.Select(x => new CSVImportTemplateSetting()

            {
                CSVImportTemplateSettingID = x.CSVImportTemplateSettingID,
                CSVImportTemplateID = x.CSVImportTemplateID,
                FileColumnNumber = x.FileColumnNumber,
                FileColumnCaption = x.FileColumnCaption,
                TableName = x.TableName,
                ColumnName = x.ColumnName,
                IsSpecifiedForUpdate = x.IsSpecifiedForUpdate,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,

})
            .ToList();
        }

        #endregion
    }
}
