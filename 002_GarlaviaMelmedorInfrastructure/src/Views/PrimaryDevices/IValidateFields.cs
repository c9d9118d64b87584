/*
 * Internal, having no access modifier, for views that validate their own fields on request.
 */
namespace Garlavia.Melmedor.Infrastructure.Views.PrimaryDevices
{
    interface IValidateFields
    {
        void ValidateView();
    }
}
