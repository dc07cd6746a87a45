namespace DiskAnalyzerPro
{
  using System;
  using System.Reflection;
  using System.Runtime.CompilerServices;

  /// <summary>
  /// Each method looks up the enum member's field by name and returns the first matching
  /// attribute's Value, or the member name when the field has no such attribute.
  /// </summary>
  public class EnumUtils
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string DBTypeDataTypeValueOf(Enum value)
    {
      // GetField gets the name from value.ToString(). A combined flags value or an undefined
      // number gives no field name, so field is null and the next line throws.
      FieldInfo field = value.GetType().GetField(value.ToString());
      DbTypes.DbTypeAttribute[] customAttributes = (DbTypes.DbTypeAttribute[]) field.GetCustomAttributes(typeof (DbTypes.DbTypeAttribute), false);
      // Attributes are fetched with inherit false. When several are present, only the first one
      // returned is used.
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
      // The array is cast to FileNameAttribute[] whatever T is, so this works only for a T whose
      // attribute array can be cast that way.
      FileNames.FileNameAttribute[] customAttributes = (FileNames.FileNameAttribute[]) field.GetCustomAttributes(typeof (T), false);
      if (customAttributes.Length > 0)
        return customAttributes[0].Value;
      else
        return value.ToString();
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
