/*
 * Storage location choice: none, application folder, or one of three application data folders,
 * valued 0 to 4.
 */
using System.Security.Permissions;

namespace Framework.Utils
{
   public enum CFileStoreType
   {
      None,
      ApplicationFolder,
      ApplicationData,
      LocalApplicationData,
      CommonApplicationData
   }
}
