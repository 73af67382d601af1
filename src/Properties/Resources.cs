namespace SelroTia.Properties
{
    internal static class Resources
    {
        // The loader's build output, embedded by SelroTia.csproj under the name "loader".
        static System.IO.Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("loader");
        internal static byte[] loader = new System.IO.BinaryReader(stream).ReadBytes((int)stream.Length);
    }
}
