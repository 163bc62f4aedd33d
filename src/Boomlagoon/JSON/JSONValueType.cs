using System;

namespace Boomlagoon.JSON
{
	/// <summary>
	/// Helper enumerator for a JSONValue
	/// </summary>
    public enum JSONValueType
    {
		/// <summary>
		/// The value is a string.
		/// </summary>
        String,
		/// <summary>
		/// The value is a number.
		/// </summary>
        Number,
		/// <summary>
		/// The value is an object.
		/// </summary>
        Object,
		/// <summary>
		/// The value is an array.
		/// </summary>
        Array,
		/// <summary>
		/// The value is a boolean.
		/// </summary>
        Boolean,
		/// <summary>
		/// The value is null.
		/// </summary>
        Null,        
    }
}
