/*
 * Three-way setting, Automatic, Ask or None, valued 0 to 2.
 */
namespace Framework.Exception
{
   public enum CErrorSendType
   {
      Automatic,
      Ask,
      None
   }
}
