/*
 * Declares an attribute carrying one string, set by its constructor and returned through Value
 * when EnumUtils.URLValueOf reads an annotated enum member.
 */
namespace Urls
{
  using System;

  internal class UrlAttribute : Attribute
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
    public UrlAttribute(string value)
    {
      this.value = value;
    }
  }
}
