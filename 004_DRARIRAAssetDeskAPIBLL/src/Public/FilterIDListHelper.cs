/*
 * Joins IDs into one string in which every ID is enclosed by '#' characters. For example, {3, 17}
 * gives "#3#17#", while a null or empty sequence gives null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DRARIRA.AssetDesk.API.BLL.Public
{
    public static class FilterIDListHelper
    {
        public static string GetFilterStringByList(this IEnumerable<long> lstValues)
        {
            string filterKeyString = null;

            if (lstValues != null)
            {
                // Count() enumerates the sequence once here, and the foreach below enumerates it
                // again.
                if (lstValues.Count() > 0)
                {
                    filterKeyString = "#";

                    foreach (long l in lstValues)
                    {
                        filterKeyString += l.ToString() + "#";
                    }

                    if (filterKeyString.Length == 1)
                    {
                        filterKeyString = filterKeyString + "#";
                    }
                }
            }

            return filterKeyString;
        }
    }
}
