namespace AssetManagerUI.Shared.Menu
{
    /// <summary>
    /// Link target types of the menus' NavigateToTarget (the numbers NavMenu passes).
    /// </summary>
    internal enum menu_LinkTargets
    {
        AppReports = 1,
        Organisation = 2,
        Cloud = 3,
        Start = 4,
        AppReports_EnBloc = 5,
        Lumi = 6,
        ContractManagement = 7
    }
}
