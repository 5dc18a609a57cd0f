namespace DRARIRA.AssetDesk.Contract;

/// <summary>The grid layout ids of the contract screens that the code names (the others pass their number).</summary>
public enum AssetDeskGridUISettingEnum
{
    ListContract = 1002,
    ListContractResponsible_Select = 1011,
    Contract_Assignment_Object_ListObject = 1014,
    Contract_Assign_Object_Select = 1015,
    ContractAssignmentContract = 1016,
}

/// <summary>The RightAssetDesk ids that the contract screens check (the menu and the other lists pass the same numbers).</summary>
public enum TypeOfRight
{
    ContractGroupDetail = 7,
    Read = 7,
    ContractGroupEdit = 32,
    Edit = 32,
    ContractCreationCustomerContractInputField = 102,
    AD_Contract_Res_Employee_New = 102,
    New = 102,
    ContractCreationCustomerContractDelete = 103,
    AD_Contract_Res_Employee_Delete = 103,
    Delete = 103,
}

/// <summary>A payment plan's stored PaymentMethod (1 once, 2 monthly ... 5 yearly, as the payment plan detail lists them).</summary>
public enum TypeOfContractPaymentPlan_PaymentMethod
{
    Once = 1,
    Quarterly = 3,
    HalfYearly = 4,
    Yearly = 5,
}

/// <summary>A contract's stored ContractStatus (1 active, as the overview lists them).</summary>
public enum TypeOfContractStatus
{
    Running = 1,
}
