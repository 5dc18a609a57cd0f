/*
 * Carries one user's directory attributes back to a caller, with IsChecked for selection. Every
 * string starts empty, so unset attributes read as empty strings, not null.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class ActiveDirectoryUserDataResponseModel
    {
        public bool IsChecked { get; set; }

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
        /// Kept as text, not as a Guid.
        /// </summary>
        public string ADguid { get; set; } = string.Empty;
    }
}
