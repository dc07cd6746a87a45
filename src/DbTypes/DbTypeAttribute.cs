/*
 * Declares an attribute carrying one string, set by its constructor and returned through Value
 * when EnumUtils.DBTypeDataTypeValueOf reads an annotated enum member.
 */
namespace DbTypes
{
  using System;

  internal class DbTypeAttribute : Attribute
  {
    private string value;

    public string Value
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.value;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public DbTypeAttribute(string value)
    {
      this.value = value;
    }
  }
}
