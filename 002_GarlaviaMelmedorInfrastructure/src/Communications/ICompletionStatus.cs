namespace Garlavia.Melmedor.Infrastructure.Communications
{
    //http://msdn.microsoft.com/en-us/magazine/gg675931.aspx
    public interface ICompletionStatus<in T>
    {
        /// <summary>
        /// Reports a progress update.
        /// </summary>
        /// <param name="value">The value of the updated progress.</param>
        void Report(T value);
    }
}
