/*
 * Declares an attribute carrying one string, set by its constructor and returned through Value
 * when EnumUtils.DBGeneralValueOf reads an annotated enum member.
 */
namespace GeneralAnnotations
{
  using System;

  internal class GeneralAttribute : Attribute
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
    public GeneralAttribute(string value)
    {
      this.value = value;
    }
  }
}
