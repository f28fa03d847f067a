using BelneLia.Adb.CsLayer;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// A component of a case.
    /// </summary>
    public class AdbComponent : AdbBase
    {
        /// <summary>
        /// The ID of the component.
        /// </summary>
        public string ID;

        /// <summary>
        /// Creates a component of top.
        /// </summary>
        public AdbComponent(AdbTop top) : base(top)
        {
        }

        /// <summary>
        /// The component with ID id in the top record's ComponentList, or null.
        /// </summary>
        public static AdbComponent AdbConvertFromString(AdbTop top, string id)
        {
            AdbTopRecord topRecord = top.TopRecord() as AdbTopRecord;
            if (topRecord == null || topRecord.ComponentList == null || topRecord.ComponentList.Components == null)
            {
                return null;
            }
            return topRecord.ComponentList.Components.ValueAt(id);
        }
    }
}
