/*
 * A tree of zones where each node wraps one ZoneModel and holds its child nodes, whose list the
 * constructor creates empty so a leaf has a non-null, empty ChildZones.
 */
using BraviRo;
using BridaRex.Notification;

// ReSharper disable once CheckNamespace
namespace HeliosLibrary.Models
{
    public class TreeViewZoneModel : HeliosModelBase
    {
        public TreeViewZoneModel()
        {
            ChildZones = new ObservableCollectionEx<TreeViewZoneModel>();
        }

        public ObservableCollectionEx<TreeViewZoneModel> ChildZones { get; set; }

        [Notify]
        public ZoneModel Zone { get; set; }
    }
}
