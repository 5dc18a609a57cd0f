/*
 * Converts Currency records between entity and IO model, singly or as a List. It copies
 * CurrencyID, CurrencyKey, CurrencyName and LastUpdate into a new object, with no lookup or
 * validation of the key.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;









namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
    #region Currency

        /// <summary>
        /// Calling this on a null entity throws NullReferenceException at the first property read.
        /// </summary>
        public static CurrencyIOModel ToCurrencyIOModel(this Currency entity)
        {
            return new CurrencyIOModel()

            {
                CurrencyID = entity.CurrencyID,
                CurrencyKey = entity.CurrencyKey,
                CurrencyName = entity.CurrencyName,
                LastUpdate = entity.LastUpdate,

}
            ;
        }

        /// <summary>
        /// Copies in reverse. LastUpdate comes from the model exactly as given.
        /// </summary>
        public static Currency ToCurrency(this CurrencyIOModel model)
        {
            return new Currency()

            {
                CurrencyID = model.CurrencyID,
                CurrencyKey = model.CurrencyKey,
                CurrencyName = model.CurrencyName,
                LastUpdate = model.LastUpdate,

}
            ;
        }

        /// <summary>
        /// ToList materialises the result at once, so later changes to the source list do not reach
        /// it.
        /// </summary>
        public static List<CurrencyIOModel> ToCurrencyIOModel(this List<Currency> entity)
        {
            return entity.Select(x => new CurrencyIOModel()

            {
                CurrencyID = x.CurrencyID,
                CurrencyKey = x.CurrencyKey,
                CurrencyName = x.CurrencyName,
                LastUpdate = x.LastUpdate,

})
            .ToList();
        }

        /// <summary>
        /// Empty input gives an empty list, and a null element throws NullReferenceException inside
        /// the lambda.
        /// </summary>
        public static List<Currency> ToCurrency(this List<CurrencyIOModel> model)
        {
            return model.Select(x => new Currency()

            {
                CurrencyID = x.CurrencyID,
                CurrencyKey = x.CurrencyKey,
                CurrencyName = x.CurrencyName,
                LastUpdate = x.LastUpdate,

})
            .ToList();
        }

        #endregion
    }
}
