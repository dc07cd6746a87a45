/*
 * Declares an attribute holding a single string, fixed by its constructor and readable only
 * through Value, which lets TValueOf read it by name.
 */
namespace Annotations
{
  using System;

  internal class TextAttribute : Attribute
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
    public TextAttribute(string value)
    {
      this.value = value;
    }
  }
}
