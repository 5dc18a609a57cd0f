namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
    using System;
    using System.Collections.Generic;
    using System.Linq;

#if OTHER_COPY // SaleTaxIOModel stands twice; the build uses the copy in GenerateFromClassic.cs
    /// <summary>
    /// A tax rate for one country, valid from ValidFrom. A null ValidTo stays null through the
    /// mapping.
    /// </summary>
    public class SaleTaxIOModel
    {
        #region Public Properties

        public Int32 SaleTaxID { get; set; }

        public Int32 CountryID { get; set; }

        public String TaxKey { get; set; }

        /// <summary>
        /// Decimal keeps the stored precision exactly; a value of 19.00 reaches the model as 19.00,
        /// not as a binary float.
        /// </summary>
        public Decimal TaxPercent { get; set; }

        public DateTime ValidFrom { get; set; }

        public DateTime? ValidTo { get; set; }

        #endregion
    }
#endif

    public static partial class Extensions
    {
        #region Public Methods

        /// <summary>
        /// Copies the rate and its validity window unchanged. No check that ValidTo falls after
        /// ValidFrom is made here.
        /// </summary>
        public static SaleTaxIOModel ToSaleTaxIOModel(this SaleTax entity)
        {
            return new SaleTaxIOModel
            {
                SaleTaxID = entity.SaleTaxID,
                CountryID = entity.CountryID,
                TaxKey = entity.TaxKey,
                TaxPercent = entity.TaxPercent,
                ValidFrom = entity.ValidFrom,
                ValidTo = entity.ValidTo,
            };
        }

        public static SaleTax ToSaleTax(this SaleTaxIOModel model)
        {
            return new SaleTax
            {
                SaleTaxID = model.SaleTaxID,
                CountryID = model.CountryID,
                TaxKey = model.TaxKey,
                TaxPercent = model.TaxPercent,
                ValidFrom = model.ValidFrom,
                ValidTo = model.ValidTo,
            };
        }

        /// <summary>
        /// Entity-to-model list projection. It keeps the source order and materializes at once, and
        /// a null list throws ArgumentNullException.
        /// </summary>
        public static List<SaleTaxIOModel> ToSaleTaxIOModel(this List<SaleTax> entity)
        {
            return entity.Select(x => new SaleTaxIOModel
            {
                SaleTaxID = x.SaleTaxID,
                CountryID = x.CountryID,
                TaxKey = x.TaxKey,
                TaxPercent = x.TaxPercent,
                ValidFrom = x.ValidFrom,
                ValidTo = x.ValidTo,
            }).ToList();
        }

        #endregion
    }
}
