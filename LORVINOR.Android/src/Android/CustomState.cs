/*
 * RecyclerView state whose Animated flag SpeedLinearLayoutManager reads to choose an animated or
 * instant scroll.
 */
using AndroidX.RecyclerView.Widget;

namespace LORVINOR.Android
{
    public class CustomState : RecyclerView.State
    {
        public bool Animated { get; set; }
    }
}
