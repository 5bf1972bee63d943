/*
 * Carries the results back from the helper as XML. Calculate reads Output to decide whether a
 * result is valid and fills ErrorMessage when the calculation throws.
 */
using System.Xml.Serialization;

namespace HVACCalculator.Common.Library
{
  public class CCoils32Output
  {
    /// <summary>
    /// XmlSerializer needs this public parameterless constructor to rebuild the results when
    /// reading them.
    /// </summary>
    public CCoils32Output()
    {

    }

    /// <summary>
    /// 0: Is the data vector validated (1/0)
		///  if it is 0, all the following
		///  data are zero
		/// 1: Full load TTD [C]
		/// 2: Full load DT [C]
		/// 3: Liquid speed [m/s]
		/// 4: External area per meter DX section length [m2/m]
		/// 5: External area per meter return bend length [m2/m]
		/// 6: External area per meter suction line length [m2/m]
		/// 7: Return bend length per meter DX section length [adim]
		/// 8: Suction line length per meter DX section length [adim]
		/// 9: Air-side heat transfer coefficient [W/(m2*K)]
		/// 10: Tube-side heat transfer coefficient [W/(m2*K)] (as effective Cos*m2/m2 with respect external area)
		/// 11: Air-side heat transfer coefficient for liquid part (only for coil with return bends) [W/(m2*K)]
		/// 12: Air-side heat transfer coefficient for liquid part (only for coil with return bends) [W/(m2*K)]
		/// 13: Air-side pressure drop [Pa]
		/// 14: Tube-side pressure drop [Pa] (for fluid systems)
		/// 15: Tube-side pressure drop [barg] (for steam systems)
		/// 16: Overall tube-side pressure drop [Pa]
    /// </summary>
    public double[] Output
    {
      // Calculate treats a null or empty array as invalid and reads element 13 only for steam
      // coils.
      get;
      set;
    }

    /// <summary>
    /// Calculate fills this with the exception message when the calculation throws.
    /// </summary>
    public string ErrorMessage
    {
      get;
      set;
    }
  }
}
