/*
 * Returns every query builder path unchanged: both the absolute and the plain form are the
 * relative path itself, with no base address added.
 */
using DevExpress.XtraReports.Web.QueryBuilder.Native.Services;
namespace DevExpress.Blazor.Reporting.Native
{
    internal class QueryBuilderUriProvider : IQueryBuilderUriProvider
    {
        public string GetAbsoluteUri(string relativePath)
        {
            return relativePath;
        }
        public string GetUri(string relativePath)
        {
            return relativePath;
        }
    }
}
