using System;
using System.Reflection;
using System.Runtime.Serialization;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

namespace FSDataDesktop.Tests
{
    /// <summary>
    /// A calculator dialog's view model of either module, made without its constructor: CalcDialogViewModelBase's
    /// constructor calls PropertyChangedEventManager.AddListener (not implemented in Mono's WindowsBase). It gets the
    /// port, logger and status lock that constructor gives it.
    /// </summary>
    internal static class Calculators
    {
        public static T Make<TBase, T>(object port) where T : TBase
        {
            const BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
            var calculator = (T)FormatterServices.GetUninitializedObject(typeof(T));
            GC.SuppressFinalize(calculator);
            typeof(TBase).GetProperty("SensorPortMgr", hidden).SetValue(calculator, port);
            typeof(TBase).GetProperty("AppLogger", hidden).SetValue(calculator, ServiceLocator.Current.GetInstance<ILoggerFacade>());
            typeof(TBase).GetField("_statusTextLock", hidden).SetValue(calculator, new object());
            return calculator;
        }
    }
}
