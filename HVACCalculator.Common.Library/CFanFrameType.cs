/*
 * Three frame arrangements, single, twin and tri, valued 0 to 2.
 */
namespace HVACCalculator.Common.Library
{
   public enum CFanFrameType
   {
      SingleFrame,
      TwinFrame,
      TriFrame
   }
}
