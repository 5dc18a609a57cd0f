/*
 * Converts CSV import template records between the entity type and the IO model type, in both
 * directions, for one object or for a List. Each method creates new target objects and assigns
 * every listed property straight from the source, with no validation, defaults or conversion logic
 * of its own. The methods keep no state and can be called in any order. They belong to the static
 * partial class Extensions, whose other parts hold the same kind of mappings for other record
 * types.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;









namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
    #region CSVImportTemplate

        /// <summary>
        /// Copies each property into a new IO model, from the file delimiter and the date and
        /// number format settings through to the schedule and audit fields. As an extension method
        /// it can be invoked on a null reference, but the first property read then throws
        /// NullReferenceException.
        /// </summary>
        public static CSVImportTemplateIOModel ToCSVImportTemplateIOModel(this CSVImportTemplate entity)
        {
            // Only the properties named in this initializer reach the result. Any other member of
            // the IO model keeps whatever its parameterless constructor gives it, so a property
            // added to both types stays at that default until it is listed here.
            return new CSVImportTemplateIOModel()

            {
                CSVImportTemplateID = entity.CSVImportTemplateID,
                TemplateName = entity.TemplateName,
                TemplateDescription = entity.TemplateDescription,
                CSVImportTemplateType = entity.CSVImportTemplateType,
                MenuSortNo = entity.MenuSortNo,
                FileDelimiter = entity.FileDelimiter,
                FileFirstDataLineNumber = entity.FileFirstDataLineNumber,
                FormatShortDatePattern = entity.FormatShortDatePattern,
                FormatDateSeparator = entity.FormatDateSeparator,
                FormatTimeSeparator = entity.FormatTimeSeparator,
                FormatNumberDecimalSeparator = entity.FormatNumberDecimalSeparator,
                OperationInsert = entity.OperationInsert,
                OperationUpdate = entity.OperationUpdate,
                IsDisplayInMenu = entity.IsDisplayInMenu,
                ScheduleIsActive = entity.ScheduleIsActive,
                ScheduleFilePath = entity.ScheduleFilePath,
                ScheduleFileName = entity.ScheduleFileName,
                ScheduleHour = entity.ScheduleHour,
                ScheduleMinute = entity.ScheduleMinute,
                ScheduleDay = entity.ScheduleDay,
                ScheduleMonth = entity.ScheduleMonth,
                ScheduleWeekday = entity.ScheduleWeekday,
                CreateDate = entity.CreateDate,
                CreateUser = entity.CreateUser,
                CreateLogOnUser = entity.CreateLogOnUser,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,

}
            ;
        }

        /// <summary>
        /// Does the reverse of ToCSVImportTemplateIOModel. The ID and audit fields are taken from
        /// the model exactly as the caller set them, so a round trip from entity to model and back
        /// to entity gives equal values for every listed property.
        /// </summary>
        public static CSVImportTemplate ToCSVImportTemplate(this CSVImportTemplateIOModel model)
        {
            // The entity is created fresh rather than looked up. Reassigning a property on it
            // afterwards does not affect the source model.
            return new CSVImportTemplate()

            {
                CSVImportTemplateID = model.CSVImportTemplateID,
                TemplateName = model.TemplateName,
                TemplateDescription = model.TemplateDescription,
                CSVImportTemplateType = model.CSVImportTemplateType,
                MenuSortNo = model.MenuSortNo,
                FileDelimiter = model.FileDelimiter,
                FileFirstDataLineNumber = model.FileFirstDataLineNumber,
                FormatShortDatePattern = model.FormatShortDatePattern,
                FormatDateSeparator = model.FormatDateSeparator,
                FormatTimeSeparator = model.FormatTimeSeparator,
                FormatNumberDecimalSeparator = model.FormatNumberDecimalSeparator,
                OperationInsert = model.OperationInsert,
                OperationUpdate = model.OperationUpdate,
                IsDisplayInMenu = model.IsDisplayInMenu,
                ScheduleIsActive = model.ScheduleIsActive,
                ScheduleFilePath = model.ScheduleFilePath,
                ScheduleFileName = model.ScheduleFileName,
                ScheduleHour = model.ScheduleHour,
                ScheduleMinute = model.ScheduleMinute,
                ScheduleDay = model.ScheduleDay,
                ScheduleMonth = model.ScheduleMonth,
                ScheduleWeekday = model.ScheduleWeekday,
                CreateDate = model.CreateDate,
                CreateUser = model.CreateUser,
                CreateLogOnUser = model.CreateLogOnUser,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,

}
            ;
        }

        /// <summary>
        /// The compiler chooses this List overload over the single-object version by the receiver's
        /// static type. Elements keep their order and an empty list gives an empty list. A null
        /// list makes Select throw ArgumentNullException, and a null element throws
        /// NullReferenceException inside the lambda.
        /// </summary>
        public static List<CSVImportTemplateIOModel> ToCSVImportTemplateIOModel(this List<CSVImportTemplate> entity)
        {
            // The lambda repeats the property list instead of calling the single-object method. A
            // property added to one mapping is therefore not picked up by the other unless it is
            // added there too. ToList runs the projection at once, so the returned list does not
            // follow later changes to the source list.
            return entity.Select(x => new CSVImportTemplateIOModel()

            {
                CSVImportTemplateID = x.CSVImportTemplateID,
                TemplateName = x.TemplateName,
                TemplateDescription = x.TemplateDescription,
                CSVImportTemplateType = x.CSVImportTemplateType,
                MenuSortNo = x.MenuSortNo,
                FileDelimiter = x.FileDelimiter,
                FileFirstDataLineNumber = x.FileFirstDataLineNumber,
                FormatShortDatePattern = x.FormatShortDatePattern,
                FormatDateSeparator = x.FormatDateSeparator,
                FormatTimeSeparator = x.FormatTimeSeparator,
                FormatNumberDecimalSeparator = x.FormatNumberDecimalSeparator,
                OperationInsert = x.OperationInsert,
                OperationUpdate = x.OperationUpdate,
                IsDisplayInMenu = x.IsDisplayInMenu,
                ScheduleIsActive = x.ScheduleIsActive,
                ScheduleFilePath = x.ScheduleFilePath,
                ScheduleFileName = x.ScheduleFileName,
                ScheduleHour = x.ScheduleHour,
                ScheduleMinute = x.ScheduleMinute,
                ScheduleDay = x.ScheduleDay,
                ScheduleMonth = x.ScheduleMonth,
                ScheduleWeekday = x.ScheduleWeekday,
                CreateDate = x.CreateDate,
                CreateUser = x.CreateUser,
                CreateLogOnUser = x.CreateLogOnUser,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,

})
            .ToList();
        }

        /// <summary>
        /// Turns IO models back into entities, one new entity per element in the same order. Empty
        /// lists, null lists and null elements behave as in the List overload above.
        /// </summary>
        public static List<CSVImportTemplate> ToCSVImportTemplate(this List<CSVImportTemplateIOModel> model)
        {
            // As in the other List overload, the property list is copied inline and ToList
            // materialises the result immediately.
            return model.Select(x => new CSVImportTemplate()

            {
                CSVImportTemplateID = x.CSVImportTemplateID,
                TemplateName = x.TemplateName,
                TemplateDescription = x.TemplateDescription,
                CSVImportTemplateType = x.CSVImportTemplateType,
                MenuSortNo = x.MenuSortNo,
                FileDelimiter = x.FileDelimiter,
                FileFirstDataLineNumber = x.FileFirstDataLineNumber,
                FormatShortDatePattern = x.FormatShortDatePattern,
                FormatDateSeparator = x.FormatDateSeparator,
                FormatTimeSeparator = x.FormatTimeSeparator,
                FormatNumberDecimalSeparator = x.FormatNumberDecimalSeparator,
                OperationInsert = x.OperationInsert,
                OperationUpdate = x.OperationUpdate,
                IsDisplayInMenu = x.IsDisplayInMenu,
                ScheduleIsActive = x.ScheduleIsActive,
                ScheduleFilePath = x.ScheduleFilePath,
                ScheduleFileName = x.ScheduleFileName,
                ScheduleHour = x.ScheduleHour,
                ScheduleMinute = x.ScheduleMinute,
                ScheduleDay = x.ScheduleDay,
                ScheduleMonth = x.ScheduleMonth,
                ScheduleWeekday = x.ScheduleWeekday,
                CreateDate = x.CreateDate,
                CreateUser = x.CreateUser,
                CreateLogOnUser = x.CreateLogOnUser,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,

})
            .ToList();
        }

        #endregion
    }
}
