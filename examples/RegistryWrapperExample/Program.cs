namespace RegistryWrapperExample
{
    using System;
    using UtilityClasses;

    /// <summary>
    /// Writes and reads a setting through RegistryWrapper, as its summary shows.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Writes VALUE to KEY when both are given, then prints what KEY reads, or "Not Set".
        /// </summary>
        /// <param name="args">
        /// KEY, and optionally VALUE
        /// </param>
        private static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: RegistryWrapperExample KEY [VALUE]");
                return;
            }

            RegistryWrapper registryWrapper = new RegistryWrapper("AppName\\");
            if (args.Length > 1)
            {
                registryWrapper.MyAppWriteRegistryKey("Location", "write-only", null, args[0], args[1]);
            }

            Console.WriteLine(registryWrapper.MyAppReadRegistryKey("Location", "read-write-default", null, args[0], "Not Set"));
        }
    }
}
