/*
 * Holds the request fields that the caller writes to XML and the helper reads back before running
 * the calculation. Most values are typed object, so XmlSerializer records each value's runtime
 * type in the XML and restores that type on reading. A value whose type the serializer was not
 * told about cannot be serialized.
 */
using Coils32;
using System.Xml.Serialization;

namespace HVACCalculator.Common.Library
{
  public class CCoils32Input
  {
    /// <summary>
    /// XmlSerializer needs this public parameterless constructor to rebuild the request when
    /// reading it.
    /// </summary>
    public CCoils32Input()
    {

    }

    public object AirFlow
    {
      get;
      set;
    }

    public object AirInletRelHum
    {
      get;
      set;
    }

    public object AirInletTemp
    {
      get;
      set;
    }

    public object AirSideFoulingFactor
    {
      get;
      set;
    }

    public object AtmPressure
    {
      get;
      set;
    }

    /// <summary>
    /// XmlSerializer writes enum-typed fields by member name, so renaming an enum member stops
    /// older request files from being read.
    /// </summary>
    public CalculationModeConstants CalculationMode
    {
      get;
      set;
    }

    public object CoilHeight
    {
      get;
      set;
    }

    public object CoilLength
    {
      get;
      set;
    }

    public object CoilsGeometry
    {
      get;
      set;
    }

    /// <summary>
    /// Calculate checks this for the steam case before it accepts a result.
    /// </summary>
    public CoilsTypeConstants CoilsType
    {
      get;
      set;
    }

    public object CondensationTemp
    {
      get;
      set;
    }

    public object EvaporationTemp
    {
      get;
      set;
    }

    public object FinMaterialCode
    {
      get;
      set;
    }

    public object FinPitch
    {
      get;
      set;
    }

    public object FluidCode
    {
      get;
      set;
    }

    public object FluidRate
    {
      get;
      set;
    }

    public object FluidSideFoulingFactor
    {
      get;
      set;
    }

    public FluidTypeConstants FluidType
    {
      get;
      set;
    }

    public object GasPressure
    {
      get;
      set;
    }

    public object GSotr
    {
      get;
      set;
    }

    public object GSurr
    {
      get;
      set;
    }

    public object NCirc
    {
      get;
      set;
    }

    public object NRows
    {
      get;
      set;
    }

    public object NTubes
    {
      get;
      set;
    }

    public object Press
    {
      get;
      set;
    }

    public TestConstants PrintingTest
    {
      get;
      set;
    }

    public object Rapl
    {
      get;
      set;
    }

    public SecurityFactorConstants SecurityFactor
    {
      get;
      set;
    }

    public object TempFluidIn
    {
      get;
      set;
    }

    public object TempFluidOut
    {
      get;
      set;
    }

    public object TubeMaterialCode
    {
      get;
      set;
    }
  }
}
