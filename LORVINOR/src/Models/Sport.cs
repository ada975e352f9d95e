using LORVINOR.Models.DTO.GALDALIN.MobileService;
using System.Collections.Generic;
using System.Collections.ObjectModel;


namespace LORVINOR.Models
{
    /// <summary>
    /// A sport the member can log: its name, intensity levels and where it is done.
    /// </summary>
    public class Sport
    {
        private string _name;
        private string _sportID;
        private ActivityMedia _media;
        private ObservableCollection<IntensityLevel> _intensityLevels;
        private List<WorkoutPlace> _places;

        public string SportID { get; set; }
        public string Name { get; set; }

        public ActivityMedia Media { get; set; }
        public ObservableCollection<IntensityLevel> IntensityLevels { get; set; }
        /// <summary>
        /// This field sits among the public properties, away from the other private fields above.
        /// </summary>
        private bool _addVisible;
        public bool AddVisible { get; set; }
        public List<WorkoutPlace> Places { get; set; }
    }
}
