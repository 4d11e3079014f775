namespace EnOceanTools.Properties
{
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [CompilerGenerated()]
    internal sealed class Resources {
        static ResourceManager resourceMan;
        static CultureInfo resourceCulture;
    }
}
