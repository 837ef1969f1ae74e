using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Collections.Generic;

namespace GALDALIA.Core
{
    public partial class Global
    {

        /// <summary>
        /// Localization system
        /// </summary>
        public static UI.GetStringDelegate GetString;
        /// <summary>
        /// Installs the default resource-backed lookup; GetString can be reassigned later to
        /// replace it.
        /// </summary>
        static Global()
        {
            GetString = new UI().GetString;
        }




        /// <summary>
        /// Indent a multiline string with spaces.
        /// </summary>
        /// <param name="s">String to indent</param>
        /// <param name="i">Number of indent units (each unit has two spaces)</param>
        /// <remarks>The input string is not modified</remarks>
        /// <returns>The indented string</returns>
        public static string Indent(string s, int i)
        {
            StringReader sr = new StringReader(s);
            StringWriter sw = new StringWriter();
            string l;
            // ReadLine drops line terminators, so every line, including the last, ends with a
            // newline in the result; an empty input gives an empty string.
            while ((l = sr.ReadLine()) != null)
                sw.WriteLine("{0}{1}", new String(' ', i * 2), l);
            return sw.ToString();
        }



        /// <summary>
        /// Returns the first element of an Array instance
        /// </summary>
        /// <remarks>This is just a way to cope with multidimensional arrays with indeterminate ranks</remarks>
        public static int[] FirstElement(Array a)
        {
            int[] o = new int[a.Rank];
            // Starts one below the lower bound of dimension 0 so that the first NextElement call
            // advances onto the first real element; other dimensions stay at 0.
            o[0] = a.GetLowerBound(0) - 1;
            return o;
        }


        /// <summary>
        /// Duplicates an object
        /// </summary>
        /// <remarks>The object is copied member by member through reflection.</remarks>
        public static object Clone(object o)
        {
            if (o == null)
                return null;
            Type T = o.GetType();
            if (o is ICloneable)
                return( ((ICloneable)o).Clone() );
            else if (T.IsArray)
            {
                // The shallow Array.Clone copies the shape and bounds; each element is then
                // replaced by its own deep copy, so the source array is never written to.
                Array a = (Array)((Array)o).Clone();
                int[] i = FirstElement(a);
                while (NextElement(a, ref i))
                    a.SetValue(Clone(a.GetValue(i)), i);
                return a;
            }
            else if (T.IsClass)
            {
                // MemberwiseClone is protected, so it is reached through reflection; this also
                // copies value-type fields, and the loop then replaces reference fields with deep
                // copies.
                object c = T.GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, null);
                // GetFields on T returns no private fields declared in base classes, so those keep
                // the shallow values from MemberwiseClone.
                foreach (FieldInfo fi in T.GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance))
                    if (fi.FieldType.IsClass)
                        fi.SetValue(c, Clone(fi.GetValue(o)));
                    else
                        fi.SetValue(c, fi.GetValue(o));
                return c;
            }
            else
            {
                System.Diagnostics.Debug.Assert(T.IsValueType);
                return o;
            }
        }



        /// <summary>
        /// Appends an object to an array
        /// </summary>
        /// <remarks>This function does not modify the array argument</remarks>
        public static Array AppendToArray(Array a, object o)
        {
            // Sized from dimension 0 only, so a is expected to be one-dimensional; an empty array
            // yields a one-element array holding o.
            Array b = Array.CreateInstance(a.GetType().GetElementType(), a.GetLength(0) + 1);
            a.CopyTo(b, 0);
            b.SetValue(o, b.Length - 1);
            return b;
        }

    }
}
