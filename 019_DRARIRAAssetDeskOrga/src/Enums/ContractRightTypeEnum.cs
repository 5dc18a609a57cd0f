namespace DRARIRA.AssetDesk.Orga.Enums;

/// <summary>
/// A role's right on a contract group or contract (UserRoleToAbstract.AbstractRight): 0 hides it (the contract
/// procedures), 2 reads, 3 writes (as AbstractRight_UserRole offers them); Inherited is no right of its own, which the
/// API drops (a right of zero or less on a contract).
/// </summary>
public enum ContractRightTypeEnum
{
    Inherited = -1,
    EmptyRight = 0,
    ReadRight = 2,
    WriteRight = 3,
}
