/*
 * Interaction modes a graph can be in, including None.
 */
namespace FSDataDesktop.Graphs
{
    public enum GraphMode
    {
        None,
        Pointer,
        Pan,
        ZoomRubberBand,
        ZoomOut,
        ZoomIn
    }
}
