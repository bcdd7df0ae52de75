using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DorvaRen.Client.LabelComparator.Core
{
    public static class CSHelper
    {
        /// <summary>
        /// Splits a comma-separated list of data-source names; names are trimmed and empty entries
        /// dropped. Null or empty text gives an empty list.
        /// </summary>
        public static List<string> GetDataSourceNames(string dataSourceNames)
        {
            if (string.IsNullOrEmpty(dataSourceNames))
            {
                return new List<string>();
            }
            return dataSourceNames.Split(',')
                .Select(name => name.Trim())
                .Where(name => name.Length > 0)
                .ToList();
        }

        /// <summary>
        /// Sizes in the label application are thousandths of the measure unit: 100000 gives 100.
        /// </summary>
        public static float FixCodesoftSize(int size)
        {
            return size / 1000f;
        }

        /// <summary>
        /// The size in the measure unit as text, without trailing zeros: "100", "62.5".
        /// </summary>
        public static string FixCodesoftSizeStr(int size)
        {
            return (size / 1000m).ToString("0.###", CultureInfo.InvariantCulture);
        }
    }
}
