using System;

namespace BelneLia.Adb.CsLayer
{
    /// <summary>
    /// Names a field of a record by its ident, through which the host reads and sets it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class AdbFieldIdentAttribute : Attribute
    {
        /// <summary>
        /// Tags a field with ident.
        /// </summary>
        public AdbFieldIdentAttribute(string ident)
        {
            Ident = ident;
        }

        /// <summary>
        /// The ident of the field.
        /// </summary>
        public string Ident { get; private set; }

        /// <summary>
        /// A comment on the field's values.
        /// </summary>
        public string Comment1 { get; set; }

        /// <summary>
        /// The method called after the field is set.
        /// </summary>
        public string OnSet { get; set; }

        /// <summary>
        /// The method that computes the field's value.
        /// </summary>
        public string Getter { get; set; }

        /// <summary>
        /// The member (an IAdbBaseObject) that answers the calls on this array field.
        /// </summary>
        public string ArrayOverride { get; set; }
    }

    /// <summary>
    /// Names a method of a record or array by its ident, through which the host calls it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class AdbMethodIdentAttribute : Attribute
    {
        /// <summary>
        /// Tags a method with ident.
        /// </summary>
        public AdbMethodIdentAttribute(string ident)
        {
            Ident = ident;
        }

        /// <summary>
        /// The ident of the method.
        /// </summary>
        public string Ident { get; private set; }
    }
}
