/*
 * A string list whose lookups follow its CaseSensitive flag, which defaults to false when a
 * constructor does not set it. Contains goes through IndexOf, so the flag also governs every CList
 * helper built on Contains, such as AddIfNotContains.
 */
using System.Collections.Generic;

namespace Framework.Utils
{
  public class CStringList : CList<string>
  {
    #region Constructors

    public CStringList()
      : base()
    {

    }

    public CStringList(IEnumerable<string> collection)
      : base(collection)
    {

    }

    public CStringList(IEnumerable<string> collection, bool CaseSensitive)
      : this(collection)
    {
      // The items are copied before the flag is set; copying does no matching, so this order has
      // no effect.
      this.CaseSensitive = CaseSensitive;
    }

    public CStringList(bool CaseSensitive)
      : base()
    {
      this.CaseSensitive = CaseSensitive;
    }

    #endregion
    #region Public Properties

    public bool CaseSensitive
    {
      get;
      set;
    }

    #endregion
    #region Public Methods

    public override int IndexOf(string item)
    {
      // Matching is passed to CUtils.IndexOf with the current flag, so a change to CaseSensitive
      // affects later lookups only.
      return CUtils.IndexOf(this, item, CaseSensitive);
    }

    public override bool Contains(string item)
    {
      return IndexOf(item) != -1;
    }

    #endregion
  }
}
