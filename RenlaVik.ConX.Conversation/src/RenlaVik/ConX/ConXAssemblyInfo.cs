using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;

// In SDK-style projects such as this one, several assembly attributes that were historically
// defined in this file are now automatically added during build and populated with
// values defined in project properties. For details of which attributes are included
// and how to customise this process see: https://aka.ms/assembly-info-properties


// Setting ComVisible to false makes the types in this assembly not visible to COM
// components.  If you need to access a type in this assembly from COM, set the ComVisible
// attribute to true on that type.

[assembly: ComVisible(false)]

//The ThemeInfo attribute describes where any theme specific and generic resource dictionaries can be found.
//1st parameter: where theme specific resource dictionaries are located
//(used if a resource is not found in the page, 
// or application resource dictionaries)
//2nd parameter: where the generic resource dictionary is located
//(used if a resource is not found in the page, 
// app, or any theme specific resource dictionaries)
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
[assembly: AssemblyCopyrightAttribute(RenlaVik.ConX.ConXAssemblyCopyright.StringValue)]
[assembly: AssemblyVersion(RenlaVik.ConX.ConXAssemblyVersion.StringValue)]

namespace RenlaVik.ConX
{
    internal static class ConXAssemblyCopyright
    {
        internal const string StringValue = "© Copyright 2018-2021 Example Vendor LLC. All rights reserved.";
    }

    internal static class ConXAssemblyVersion
    {
        internal const string StringValue = "6.2.0.64";
    }
}
