/*
 * Lets the program editor's view model hold the selected driver, readable and settable.
 */
using Garlavia.Melmedor.Infrastructure.Services.DriverInfo;

namespace Garlavia.Melmedor.Infrastructure.ViewModels
{
    public interface IProgramEditorViewModel
    {
        IDriverInformation SelectedDriver { get; set; }
    }
}
