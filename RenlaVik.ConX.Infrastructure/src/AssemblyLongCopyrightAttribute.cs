using System;

[AttributeUsage(AttributeTargets.Assembly, Inherited = false)]
public sealed class AssemblyLongCopyrightAttribute : Attribute
{
  public AssemblyLongCopyrightAttribute(string copyright)
  {
    Copyright = copyright;
  }

  public string Copyright { get; }

}
