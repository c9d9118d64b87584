// Stands in for System.Windows.Interactivity (Blend SDK, Behavior<T>): only the members the program calls.
namespace System.Windows.Interactivity
{
    /// <summary>
    /// A behaviour attached to one object of type T: Attach sets AssociatedObject and calls OnAttached; Detach calls
    /// OnDetaching and clears it.
    /// </summary>
    public abstract class Behavior<T> : DependencyObject where T : DependencyObject
    {
        protected T AssociatedObject { get; private set; }

        public void Attach(DependencyObject dependencyObject)
        {
            AssociatedObject = (T)dependencyObject;
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            AssociatedObject = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }
    }
}
