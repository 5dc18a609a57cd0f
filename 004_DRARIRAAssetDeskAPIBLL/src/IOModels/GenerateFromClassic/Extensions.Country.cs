/*
 * Converts Country records between entity and IO model, singly or as a List, by copying CountryID,
 * CountryKey, CountryName and LastUpdate into a newly created object. None of the methods checks
 * or reformats the values.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;









namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
    #region Country

        /// <summary>
        /// Calling this on a null entity throws NullReferenceException at the first property read.
        /// </summary>
        public static CountryIOModel ToCountryIOModel(this Country entity)
        {
            return new CountryIOModel()

            {
                CountryID = entity.CountryID,
                CountryKey = entity.CountryKey,
                CountryName = entity.CountryName,
                LastUpdate = entity.LastUpdate,

}
            ;
        }

        /// <summary>
        /// Copies in reverse. LastUpdate is taken from the model as the caller set it and is not
        /// refreshed.
        /// </summary>
        public static Country ToCountry(this CountryIOModel model)
        {
            return new Country()

            {
                CountryID = model.CountryID,
                CountryKey = model.CountryKey,
                CountryName = model.CountryName,
                LastUpdate = model.LastUpdate,

}
            ;
        }

        /// <summary>
        /// Projects the elements in order and materialises them immediately with ToList, so an
        /// empty input gives an empty list.
        /// </summary>
        public static List<CountryIOModel> ToCountryIOModel(this List<Country> entity)
        {
            return entity.Select(x => new CountryIOModel()

            {
                CountryID = x.CountryID,
                CountryKey = x.CountryKey,
                CountryName = x.CountryName,
                LastUpdate = x.LastUpdate,

})
            .ToList();
        }

        /// <summary>
        /// A null element in the list throws NullReferenceException inside the lambda, and a null
        /// list throws ArgumentNullException.
        /// </summary>
        public static List<Country> ToCountry(this List<CountryIOModel> model)
        {
            return model.Select(x => new Country()

            {
                CountryID = x.CountryID,
                CountryKey = x.CountryKey,
                CountryName = x.CountryName,
                LastUpdate = x.LastUpdate,

})
            .ToList();
        }

        #endregion
    }
}
