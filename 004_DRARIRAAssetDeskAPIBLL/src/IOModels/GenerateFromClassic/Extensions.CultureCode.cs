/*
 * Converts CultureCode records between entity and IO model, singly or as a List, by copying
 * CultureCodeID, CultureCodeCode and LastUpdate into a new object. The code value is passed on as
 * is, neither parsed nor validated.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;









namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
    #region CultureCode

        /// <summary>
        /// A null receiver throws NullReferenceException at the first property read.
        /// </summary>
        public static CultureCodeIOModel ToCultureCodeIOModel(this CultureCode entity)
        {
            return new CultureCodeIOModel()

            {
                CultureCodeID = entity.CultureCodeID,
                CultureCodeCode = entity.CultureCodeCode,
                LastUpdate = entity.LastUpdate,

}
            ;
        }

        /// <summary>
        /// Copies in reverse, so a round trip returns equal values for all three properties.
        /// </summary>
        public static CultureCode ToCultureCode(this CultureCodeIOModel model)
        {
            return new CultureCode()

            {
                CultureCodeID = model.CultureCodeID,
                CultureCodeCode = model.CultureCodeCode,
                LastUpdate = model.LastUpdate,

}
            ;
        }

        /// <summary>
        /// Keeps element order and count. A null list throws ArgumentNullException from Select.
        /// </summary>
        public static List<CultureCodeIOModel> ToCultureCodeIOModel(this List<CultureCode> entity)
        {
            return entity.Select(x => new CultureCodeIOModel()

            {
                CultureCodeID = x.CultureCodeID,
                CultureCodeCode = x.CultureCodeCode,
                LastUpdate = x.LastUpdate,

})
            .ToList();
        }

        /// <summary>
        /// Maps each element inline rather than calling the single-object overload, so both must
        /// carry the same property list.
        /// </summary>
        public static List<CultureCode> ToCultureCode(this List<CultureCodeIOModel> model)
        {
            return model.Select(x => new CultureCode()

            {
                CultureCodeID = x.CultureCodeID,
                CultureCodeCode = x.CultureCodeCode,
                LastUpdate = x.LastUpdate,

})
            .ToList();
        }

        #endregion
    }
}
