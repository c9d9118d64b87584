// Stands in for the Common Service Locator 1.x (Microsoft.Practices.ServiceLocation): only the members the program calls.
using System;

namespace Microsoft.Practices.ServiceLocation
{
    public interface IServiceLocator
    {
        object GetInstance(Type serviceType);
        object GetInstance(Type serviceType, string key);
        TService GetInstance<TService>();
        TService GetInstance<TService>(string key);
    }

    public delegate IServiceLocator ServiceLocatorProvider();

    public static class ServiceLocator
    {
        private static ServiceLocatorProvider _currentProvider;

        public static IServiceLocator Current
        {
            get { return _currentProvider(); }
        }

        public static void SetLocatorProvider(ServiceLocatorProvider newProvider)
        {
            _currentProvider = newProvider;
        }
    }

    /// <summary>
    /// Thrown when the locator cannot supply an instance (none or more than one export, or its creation failed).
    /// </summary>
    public class ActivationException : Exception
    {
        public ActivationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
