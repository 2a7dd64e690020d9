using System.Runtime.CompilerServices;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Tests
{
    internal static class TestSetup
    {
        // Mono's service clients look their contract up by scanning the loaded assemblies in load order, and a scan
        // that reaches an assembly of WPF types (quarovia, GarraVia) fails there: load the service clients first.
        [ModuleInitializer]
        internal static void Init()
        {
            typeof(global::BririVik.PartsProduct.PartsProductSoapClient).Assembly.GetTypes();
        }
    }
}
