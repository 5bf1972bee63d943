/*
 * Describes one fan series by its series name, its fan type and the model names in it, all set by
 * the constructor.
 */
using System;
namespace HVACCalculator.Common.Library
{
    public class CComefriFanInfo
    {
        public CComefriFanInfo(string Serie, CFanType Type, string[] Names)
        {
            this.Serie = Serie;
            this.Type = Type;
            this.Names = Names;
        }
        public string Serie {get;set;}
        public CFanType Type { get; set; }
        public string[] Names { get; set; }
    }
}
