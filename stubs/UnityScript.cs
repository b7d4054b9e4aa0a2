// Stand-in for the UnityScript runtime (UnityScript.Lang, not the runtime): its growable Array and
// the parse builtins.
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
    public class Array
    {
        private readonly List<object> items = new List<object>();

        public Array() { }

        public Array(int length)
        {
            for (int i = 0; i < length; i++) items.Add(null);
        }

        public Array(params object[] values) { items.AddRange(values); }

        public int length { get { return items.Count; } }

        public void Add(object value) { items.Add(value); }

        /// <summary>Reading past the end throws ArgumentOutOfRangeException; writing past it grows the array.</summary>
        public object this[int index]
        {
            get { return items[index]; }
            set
            {
                while (items.Count <= index) items.Add(null);
                items[index] = value;
            }
        }
    }

    /// <summary>
    /// In this stub parseInt and parseFloat trim the text and give 0 for null, blank or malformed
    /// text, unlike UnityScript's, which throw.
    /// </summary>
    public static class UnityBuiltins
    {
        public static int parseInt(string value)
        {
            return int.TryParse((value ?? string.Empty).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : 0;
        }

        public static int parseInt(float value) { return (int)value; }

        public static float parseFloat(string value)
        {
            return float.TryParse((value ?? string.Empty).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0;
        }

        public static float parseFloat(int value) { return value; }
    }
}
