namespace DRARIRA.AssetDesk.Controls;

/// <summary>The kind of sale tax (SaleTaxIOModel.TaxKey) that SaleTaxHelper looks up.</summary>
public enum TypeOfSaleTaxKey
{
    SalesTax = 1,
    Service,
    Contract,
    ContractPartner,
    CountryDefault
}
