/*
 * Maps an enum value to the string stored in an attribute on its member, falling back to the
 * member name when no such attribute is there. Each lookup finds the enum field whose name equals
 * value.ToString(), reads only attributes declared directly on that field (inherit is false), and
 * uses the first match. Four methods are each fixed to one attribute type, while TValueOf takes
 * any attribute type and reads its Value through AttributeValue.
 */
namespace DiskAnalyzerPro
{
  using System;
  using System.Reflection;
  using System.Runtime.CompilerServices;

  public class EnumUtils
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string DBTypeDataTypeValueOf(Enum value)
    {
      // A value that is no single named member, such as combined flags or an undefined number,
      // gives text that names no field, so GetField returns null and reading its attributes throws
      // NullReferenceException.
      FieldInfo field = value.GetType().GetField(value.ToString());
      DbTypes.DbTypeAttribute[] customAttributes = (DbTypes.DbTypeAttribute[]) field.GetCustomAttributes(typeof (DbTypes.DbTypeAttribute), false);
      // With several matching attributes only the first returned is used; with none, a member Foo
      // simply yields "Foo".
      if (customAttributes.Length > 0)
        return customAttributes[0].Value;
      else
        return value.ToString();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string DBFileNameValueOf(Enum value)
    {
      FieldInfo field = value.GetType().GetField(value.ToString());
      FileNames.FileNameAttribute[] customAttributes = (FileNames.FileNameAttribute[]) field.GetCustomAttributes(typeof (FileNames.FileNameAttribute), false);
      if (customAttributes.Length > 0)
        return customAttributes[0].Value;
      else
        return value.ToString();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string TValueOf<T>(Enum value)
    {
      FieldInfo field = value.GetType().GetField(value.ToString());
      // The attributes of type T are read as objects, and the Value member of the first one is
      // read by name, so any attribute type with a Value member works.
      object[] customAttributes = field.GetCustomAttributes(typeof (T), false);
      if (customAttributes.Length > 0)
        return AttributeValue(customAttributes[0]);
      else
        return value.ToString();
    }

    /// <summary>
    /// Prefers a public property named Value and otherwise reads a public field of that name; the
    /// cast means a Value that is not a string throws InvalidCastException.
    /// </summary>
    private static string AttributeValue(object attribute)
    {
      Type type = attribute.GetType();
      PropertyInfo property = type.GetProperty("Value");
      if (property != null)
        return (string) property.GetValue(attribute, null);
      FieldInfo valueField = type.GetField("Value");
      return (string) valueField.GetValue(attribute);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string DBGeneralValueOf(Enum value)
    {
      FieldInfo field = value.GetType().GetField(value.ToString());
      GeneralAnnotations.GeneralAttribute[] customAttributes = (GeneralAnnotations.GeneralAttribute[]) field.GetCustomAttributes(typeof (GeneralAnnotations.GeneralAttribute), false);
      if (customAttributes.Length > 0)
        return customAttributes[0].Value;
      else
        return value.ToString();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string URLValueOf(Enum value)
    {
      FieldInfo field = value.GetType().GetField(value.ToString());
      Urls.UrlAttribute[] customAttributes = (Urls.UrlAttribute[]) field.GetCustomAttributes(typeof (Urls.UrlAttribute), false);
      if (customAttributes.Length > 0)
        return customAttributes[0].Value;
      else
        return value.ToString();
    }
  }
}
