using System;

namespace BelneLia.Adb.CsLayer
{
    /// <summary>
    /// A record of the database, known by its Guid.
    /// </summary>
    public class AdbBaseRecord
    {
        /// <summary>
        /// The Guid of the record.
        /// </summary>
        public Guid MyGuid { get; protected set; }

        /// <summary>
        /// The Guid of the record as text.
        /// </summary>
        public string RecordGuid()
        {
            return MyGuid.ToString();
        }
    }
}
