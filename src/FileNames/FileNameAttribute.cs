/*
 * Declares an attribute carrying one string, set by its constructor and returned through Value
 * when EnumUtils.DBFileNameValueOf reads an annotated enum member.
 */
namespace FileNames
{
  using System;

  internal class FileNameAttribute : Attribute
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
    public FileNameAttribute(string value)
    {
      this.value = value;
    }
  }
}
