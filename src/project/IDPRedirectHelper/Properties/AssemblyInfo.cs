using System.Reflection;

[assembly: AssemblyCopyright(IDPVersion.IDPVersion.IDP_COPYRIGHT)]
[assembly: AssemblyVersion(IDPVersion.IDPVersion.IDP_VER)]
[assembly: AssemblyFileVersion(IDPVersion.IDPVersion.IDP_VER)]
