/*
 * Pairs a trainer identifier with a display name, both supplied to the constructor.
 */
namespace LORVINOR.Models
{
    public partial class TrainerModel
    {
        public TrainerModel(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Id { set; get; }
        public string Name { set; get; }
    }
}
