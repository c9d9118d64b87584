// Stands in for Prism 4 (Microsoft.Practices.Prism.Regions): only the members the program calls. The one region kind
// is Prism's ContentControl region (a single active view shown as the control's content).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using Microsoft.Practices.ServiceLocation;

[assembly: XmlnsDefinition("http://www.codeplex.com/prism", "Microsoft.Practices.Prism.Regions")]

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionManager
    {
        IRegionCollection Regions { get; }
    }

    public interface IRegionCollection : IEnumerable<IRegion>
    {
        IRegion this[string regionName] { get; }
    }

    public interface IRegion
    {
        string Name { get; }
        IViewsCollection Views { get; }
        IViewsCollection ActiveViews { get; }
        void Remove(object view);
        void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback);
    }

    public interface IViewsCollection : IEnumerable<object>
    {
    }

    /// <summary>
    /// A view, or the DataContext of a view, whose KeepAlive is false is removed from its region when deactivated.
    /// </summary>
    public interface IRegionMemberLifetime
    {
        bool KeepAlive { get; }
    }

    public class NavigationContext
    {
        public NavigationContext(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; private set; }
    }

    public class NavigationResult
    {
        public NavigationResult(NavigationContext context, bool? result)
        {
            Context = context;
            Result = result;
        }

        public NavigationResult(NavigationContext context, Exception error)
        {
            Context = context;
            Error = error;
            Result = false;
        }

        public bool? Result { get; private set; }
        public Exception Error { get; private set; }
        public NavigationContext Context { get; private set; }
    }

    public static class RegionManagerExtensions
    {
        public static void RequestNavigate(this IRegionManager regionManager, string regionName, Uri source, Action<NavigationResult> navigationCallback)
        {
            if (!regionManager.Regions.Any(r => r.Name == regionName))
            {
                navigationCallback(new NavigationResult(new NavigationContext(source), false));
                return;
            }

            regionManager.Regions[regionName].RequestNavigate(source, navigationCallback);
        }

        public static void RequestNavigate(this IRegionManager regionManager, string regionName, Uri source)
        {
            RequestNavigate(regionManager, regionName, source, result => { });
        }
    }

    /// <summary>
    /// Holds the regions. A control named with the RegionName attached property becomes a region of the manager
    /// found on it or on one of its ancestors, as soon as there is one (checked when the name is set, on UpdateRegions
    /// and whenever the control is loaded).
    /// </summary>
    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty =
            DependencyProperty.RegisterAttached("RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(OnRegionNameChanged));

        public static readonly DependencyProperty RegionManagerProperty =
            DependencyProperty.RegisterAttached("RegionManager", typeof(IRegionManager), typeof(RegionManager), null);

        private static readonly List<ContentControl> PendingHosts = new List<ContentControl>();

        private readonly RegionCollection _regions = new RegionCollection();

        public IRegionCollection Regions
        {
            get { return _regions; }
        }

        public static void SetRegionName(DependencyObject regionTarget, string regionName)
        {
            regionTarget.SetValue(RegionNameProperty, regionName);
        }

        public static string GetRegionName(DependencyObject regionTarget)
        {
            return (string)regionTarget.GetValue(RegionNameProperty);
        }

        public static void SetRegionManager(DependencyObject target, IRegionManager value)
        {
            target.SetValue(RegionManagerProperty, value);
        }

        public static IRegionManager GetRegionManager(DependencyObject target)
        {
            return (IRegionManager)target.GetValue(RegionManagerProperty);
        }

        public static void UpdateRegions()
        {
            foreach (var host in PendingHosts.ToArray())
                CreateRegion(host);
        }

        private static void OnRegionNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only a ContentControl can host a region in this stub, and any other target throws
            // InvalidCastException, whereas Prism also adapts ItemsControl and Selector hosts.
            var host = (ContentControl)d;
            PendingHosts.Add(host);
            host.Loaded += (sender, args) => CreateRegion(host);
            CreateRegion(host);
        }

        private static void CreateRegion(ContentControl host)
        {
            for (DependencyObject element = host; element != null;
                 element = LogicalTreeHelper.GetParent(element) ?? (element is Visual ? VisualTreeHelper.GetParent(element) : null))
            {
                var manager = GetRegionManager(element) as RegionManager;
                if (manager == null)
                    continue;

                PendingHosts.Remove(host);
                manager._regions.Add(GetRegionName(host), host);
                return;
            }
        }

        private class RegionCollection : IRegionCollection
        {
            private readonly List<Region> _regions = new List<Region>();

            public IRegion this[string regionName]
            {
                get
                {
                    var region = _regions.FirstOrDefault(r => r.Name == regionName);
                    if (region == null)
                        throw new KeyNotFoundException(string.Format("The region manager does not contain the {0} region.", regionName));
                    return region;
                }
            }

            /// <summary>
            /// A host already holding the region keeps it; a new host of the same name replaces it.
            /// </summary>
            public void Add(string regionName, ContentControl host)
            {
                var existing = _regions.FirstOrDefault(r => r.Name == regionName);
                if (existing != null && existing.Host == host)
                    return;

                // A second host with an existing region name replaces the first region here,
                // whereas Prism's region collection throws ArgumentException for a duplicate name.
                _regions.Remove(existing);
                _regions.Add(new Region(regionName, host));
            }

            public IEnumerator<IRegion> GetEnumerator()
            {
                return _regions.Cast<IRegion>().ToList().GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }

    /// <summary>
    /// Raises no CollectionChanged, unlike Prism's views collections, which notify on change;
    /// ActiveViews here is also a new copy on each call rather than a live collection.
    /// </summary>
    internal class ViewsCollection : List<object>, IViewsCollection
    {
    }

    /// <summary>
    /// A region in a ContentControl: its content is the one active view.
    /// </summary>
    internal class Region : IRegion
    {
        private readonly ViewsCollection _views = new ViewsCollection();
        private object _activeView;

        public Region(string name, ContentControl host)
        {
            Name = name;
            Host = host;
        }

        public string Name { get; private set; }

        public ContentControl Host { get; private set; }

        public IViewsCollection Views
        {
            get { return _views; }
        }

        public IViewsCollection ActiveViews
        {
            get
            {
                var activeViews = new ViewsCollection();
                if (_activeView != null)
                    activeViews.Add(_activeView);
                return activeViews;
            }
        }

        /// <summary>
        /// A view that is not in the region is ignored here, whereas Prism's Region.Remove throws
        /// ArgumentException for it.
        /// </summary>
        public void Remove(object view)
        {
            if (view == _activeView)
            {
                _activeView = null;
                Host.Content = null;
                SetIsActive(view, false);
            }

            _views.Remove(view);
        }

        /// <summary>
        /// The target is a view in the region whose type Name or FullName equals the URI, else the MEF export whose
        /// contract name equals the URI; it is added if new and activated.
        /// </summary>
        public void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback)
        {
            // None of Prism's INavigationAware or IConfirmNavigationRequest calls happen here:
            // existing views get no IsNavigationTarget check, no OnNavigatedFrom or OnNavigatedTo
            // is called, and no view can veto the navigation.
            var context = new NavigationContext(target);
            NavigationResult result;
            try
            {
                var contract = target.OriginalString;
                var view = _views.FirstOrDefault(v => v.GetType().Name == contract || v.GetType().FullName == contract)
                           ?? ServiceLocator.Current.GetInstance<object>(contract);

                if (!_views.Contains(view))
                    _views.Add(view);
                Activate(view);
                result = new NavigationResult(context, true);
            }
            catch (Exception ex)
            {
                result = new NavigationResult(context, ex);
            }

            navigationCallback(result);
        }

        private void Activate(object view)
        {
            var previousView = _activeView;
            if (previousView == view)
                return;

            _activeView = view;
            Host.Content = view;

            if (previousView != null)
            {
                SetIsActive(previousView, false);
                if (!KeepAlive(previousView))
                    _views.Remove(previousView);
            }

            SetIsActive(view, true);
        }

        private static void SetIsActive(object view, bool isActive)
        {
            var activeAware = view as IActiveAware;
            if (activeAware != null)
                activeAware.IsActive = isActive;

            var element = view as FrameworkElement;
            var viewModel = element == null ? null : element.DataContext as IActiveAware;
            if (viewModel != null && viewModel != view)
                viewModel.IsActive = isActive;
        }

        /// <summary>
        /// Only the IRegionMemberLifetime interface is checked, first on the view and then on its
        /// DataContext, whereas Prism also honours RegionMemberLifetimeAttribute on either.
        /// </summary>
        private static bool KeepAlive(object view)
        {
            var lifetime = view as IRegionMemberLifetime;
            if (lifetime == null)
            {
                var element = view as FrameworkElement;
                lifetime = element == null ? null : element.DataContext as IRegionMemberLifetime;
            }

            return lifetime == null || lifetime.KeepAlive;
        }
    }
}
