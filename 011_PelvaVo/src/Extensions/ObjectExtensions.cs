/*
 * Shallow-copies values by reflection, matching readable source properties to writable destination
 * properties by name. It uses the compile-time types T and TU, not the runtime types.
 */
using System.Reflection;

namespace PelvaVo.Extensions;

public static class ObjectExtensions
{
    /// <summary>
    /// Copy all properties of this instance to the destination object.
    /// </summary>
    public static void CopyPropertiesTo<T, TU>(this T source, TU dest)
    {
        var sourceProps = typeof(T).GetProperties().Where(x => x.CanRead).ToList();
        var destProps = typeof(TU).GetProperties().Where(x => x.CanWrite).ToList();

        foreach (var sourceProp in sourceProps)
        {
            if (destProps.Any(x => x.Name == sourceProp.Name))
            {
                var p = destProps.First(x => x.Name == sourceProp.Name);
                if (p.CanWrite)
                {
                    // The value is assigned as-is, so a reference-typed value ends up shared
                    // between the two objects. If the matched properties have incompatible types,
                    // SetValue throws ArgumentException.
                    p.SetValue(dest, sourceProp.GetValue(source, null), null);
                }
            }
        }
    }
}
