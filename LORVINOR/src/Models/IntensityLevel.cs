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
        public double Value { get; set; }
        public ActivityModelExtension.IntensityUnits Unit { get; set; }
        public string Name { get; set; }
        public double Met { get; set; }
    }
}
