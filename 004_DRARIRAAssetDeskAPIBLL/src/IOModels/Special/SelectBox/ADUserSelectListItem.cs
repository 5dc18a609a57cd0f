/*
 * Holds one user entry for a selection list with name, contact and directory fields. Every
 * property starts as an empty string, so none is null unless a caller assigns null.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;

    public class ADUserSelectListItem
    {
        public string UserName { get; set; } = string.Empty;
        public string DisplayName { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string Prename { get; set; } = string.Empty;
        public string Phone { get; set; } = string.Empty;
        public string Fax { get; set; } = string.Empty;
        public string Mobile { get; set; } = string.Empty;
        public string OU { get; set; } = string.Empty;
        /// <summary>
        /// ADguid is kept as text, not as a Guid.
        /// </summary>
        public string ADguid { get; set; } = string.Empty;
    }
