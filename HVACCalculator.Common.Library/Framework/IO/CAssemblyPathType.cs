/*
 * Selects the GetPossibleAssemblyPaths mode; only File descends into bin folders.
 */
namespace Framework.IO
{
   public enum CAssemblyPathType
   {
      Library,
      SourceCode,
      File
   }
}
