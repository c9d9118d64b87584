/*
 * Contract for a service that displays the graph settings.
 */
namespace FSDataDesktop.Graphs
{
    public interface IGraphService
    {
        void ShowGraphSettings();
    }
}
