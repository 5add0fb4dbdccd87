// Stand-in for the GraphABC module's helper library, which is not to be had: it holds only the
// text brush and line pen that InitForm sets.
namespace GraphABCHelper
{
    public class GraphABCHelper
    {
        public static System.Drawing.Brush _CurrentTextBrush;
        public static System.Drawing.Pen _ColorLinePen;
    }
}
