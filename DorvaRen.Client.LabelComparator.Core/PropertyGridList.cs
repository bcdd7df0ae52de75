using System.Collections.Generic;

namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// The rows shown for one label object, in display order.
    /// </summary>
    public class PropertyGridList : List<CustomProperty>
    {
    }
}
