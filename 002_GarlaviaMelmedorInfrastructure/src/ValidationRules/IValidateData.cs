/*
 * One method that validates an object's data and returns whether it passed.
 */
namespace Garlavia.Melmedor.Infrastructure.ValidationRules
{
    public interface IValidateData
    {
        bool Validate();
    }
}
