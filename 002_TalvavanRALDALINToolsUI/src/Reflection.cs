using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;

namespace Talvavan.RALDALIN.Tools.UI
{
    public static class Reflection
    {
        /// <summary>
        /// Copies value of all properties from a source object to another object of another class provided that
        /// both classes have the same property names. Any non-value properties which are readable and writable will
        /// be copied recursively by a brand new destination object based on its type.
        /// Propeties with private/protected/static/readonly/writeonly access will not be copied.
        /// It supports only Value types and String type and also it supports any object inheritance.
        /// </summary>
        public static void CopyObject(this object src, object dest)
        {
            if (src == null) throw new Exception("Source is null");
            if (dest == null) throw new Exception("Destination is null");
            var typeDest = dest.GetType();
            var typeSrc = src.GetType();
            // Copies only when src is the same type as dest or derives from it; otherwise it
            // returns quietly.
            if (!typeDest.IsAssignableFrom(typeSrc)) return;
            var piSrc = typeSrc.GetProperties();
            foreach (var pi in piSrc)
            {
                if (!pi.CanRead) continue;
                var pd = typeDest.GetProperty(pi.Name);
                if (pd == null || !pd.CanWrite) continue;
                // Private setters are skipped. GetSetMethod() without arguments returns only
                // public setters, so the next line skips properties with any other setter.
                if (null != pd.GetSetMethod(true) && pd.GetSetMethod(true).IsPrivate) continue;
                if (pd.GetSetMethod() == null || (pd.GetSetMethod().Attributes & MethodAttributes.Static) != 0) continue;
                if (pd.PropertyType.IsValueType || pd.PropertyType == typeof(string))
                {
                    pd.SetValue(dest, pi.GetValue(src, null), null);
                }
                else
                {
                    var srcObj = pi.GetValue(src, null);
                    var destObj = pd.GetValue(dest, null);
                    // Reference-type properties are copied into the existing destination object,
                    // never replaced. A null on either side skips that property.
                    if (srcObj == null || destObj == null) continue;
                    CopyObject(srcObj, destObj);
                }
            }
        }

        /// <summary>
        /// Copy one property value to other
        /// </summary>
        public static void CopyValue(object src, string src_name, object dest, string dest_name)
        {
            if (src == null) throw new Exception("Source is null");
            if (dest == null) throw new Exception("Destination is null");
            var typeDest = dest.GetType();
            var typeSrc = src.GetType();
            var pSrc = typeSrc.GetProperty(src_name);
            var pDest = typeDest.GetProperty(dest_name);

            // The source property is checked for CanWrite, not CanRead, so read-only source
            // properties are skipped too.
            if (pSrc == null || !pSrc.CanWrite) return;
            if (pDest == null || !pDest.CanWrite) return;

            Type destType = pDest.PropertyType;
            Type srcType = pSrc.PropertyType;
            object v = pSrc.GetValue(src, null);
            if (destType.IsAssignableFrom(srcType))
            {
                pDest.SetValue(dest, v, null);             
            }
            else
            {
                // Convert.ChangeType throws if the value is not IConvertible or cannot be
                // converted.
                pDest.SetValue(dest, Convert.ChangeType(v, destType), null);
            }
        }

        /// <summary>
        /// Clone an object by value
        /// </summary>
        public static T Clone<T>(this T obj)
        {
            using (var ms = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                // BinaryFormatter needs every type in the object graph to be [Serializable], as
                // ColorPatch is.
                formatter.Serialize(ms, obj);
                ms.Position = 0;
                return (T)formatter.Deserialize(ms);
            }
        }
    }
}
