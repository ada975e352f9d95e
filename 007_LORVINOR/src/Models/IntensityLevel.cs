namespace LORVINOR.Models
{
    /// <summary>
    /// Given two scenarios for intensity levels, one with a Name, Description and MET and one with just a Value and a Unit
    /// 
    /// This class aims to encapsulate all those fields
    /// </summary>
    public class IntensityLevel
    {
        /// <summary>
        /// Value and Unit hold the value-and-unit form of a level. Name and Met hold the named
        /// form. A given level may fill either pair.
        /// </summary>
        private double _value;
        private ActivityModelExtension.IntensityUnits _unit;
        private string _name;
        private double _met;

        /// <summary>
        /// Outside code can set this value but cannot read it.
        /// </summary>
        public double Value { private get; set; }
        public ActivityModelExtension.IntensityUnits Unit { private get; set; }
        public string Name { private get; set; }
        public double Met { private get; set; }
    }
}
