/*
 * Exposes the library's built-in test loop from a separate static class.
 */
namespace HVACCalculator.Common.Library
{
    public static class CIxbedorTester
    {
        public static void Test()
        {
            CIxbedorLibrary.Test();
        }
    }
}
