namespace DatabaseConfigurator
{
    internal static class Localisation
    {
        public const string strCouldNotLoad = "The settings could not be loaded.";
        public const string strNotFound = "not found.";
        public const string strNoSpecialCharacter = "The password must not contain quotation marks (\" or ').";
        public const string strConnectionSuccessful = "The connection was successful.";
        public const string strConnectionFailed = "The connection failed.";
        public const string ErrorOnSQLUpdate = "An error occurred while updating the database.";
        public const string DatabaseUpdateSuccessful = "The database was updated successfully.";
    }
}
