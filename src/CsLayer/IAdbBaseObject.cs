using System.Xml;

namespace BelneLia.Adb.CsLayer
{
    /// <summary>
    /// An object that answers the host's calls on a field in place of the field's own value
    /// (the ArrayOverride of an array field).
    /// </summary>
    public interface IAdbBaseObject
    {
        /// <summary>
        /// The value at the ident path id from currentIndex on.
        /// </summary>
        object Value(object[] id, int currentIndex);

        /// <summary>
        /// Sets the value at the ident path id from currentIndex on.
        /// </summary>
        void SetValue(object[] id, int currentIndex, object newValue);

        /// <summary>
        /// Restores the value at the ident path id from currentIndex on.
        /// </summary>
        void RestoreValue(object[] id, int currentIndex, object newValue);

        /// <summary>
        /// Calls the method named by the ident path id at currentIndex with arguments.
        /// </summary>
        object ExecuteMethod(object[] id, int currentIndex, object[] arguments);

        /// <summary>
        /// Reads the value from a file.
        /// </summary>
        void SetValue(XmlReader reader, AdbGuidCache guidCache);

        /// <summary>
        /// The value as written to a file.
        /// </summary>
        string OutputString(AdbGuidCache guidCache);

        /// <summary>
        /// Visits the value.
        /// </summary>
        void Traverse();

        /// <summary>
        /// Deletes the output held in the value.
        /// </summary>
        bool DeleteAllOutput(int mask = 0x3);
    }
}
