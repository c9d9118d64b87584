/*
 * Validates, returning a bool, and passes a message back through the out parameter.
 */
namespace Garlavia.Melmedor.Infrastructure.ValidationRules
{
    public interface IValidateDataWithErrorMessages
    {
        bool Validate(out string errorMessage);
    }
}
