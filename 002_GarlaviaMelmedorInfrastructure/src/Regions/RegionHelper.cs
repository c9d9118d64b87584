/*
 * Wraps Prism region lookups, view removal and navigation in static helpers. Every operation has
 * one overload taking an IRegionManager and one that resolves it from ServiceLocator.Current and
 * forwards to the first. A region name that is not registered counts as empty, makes ClearRegion
 * return at once and makes LoadView do nothing.
 */
using System;
using System.Linq;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.ServiceLocation;

namespace Garlavia.Melmedor.Infrastructure.Regions
{
    public static class RegionHelper
    {
        public static bool RegionExists(IRegionManager regionManager, string regionName)
        {
            return regionManager.Regions.Any(x => x.Name == regionName);
        }

        public static bool RegionExists(string regionName)
        {
            var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            return RegionExists(regionManager, regionName);
        }

        /// <summary>
        /// Emptiness is judged by ActiveViews only, so a region that holds just inactive views
        /// reports true.
        /// </summary>
        public static bool IsRegionEmpty(IRegionManager regionManager, string regionName)
        {
            if (!RegionExists(regionManager, regionName))
                return true;

            return !regionManager.Regions[regionName].ActiveViews.Any();
        }

        public static bool IsRegionEmpty(string regionName)
        {
            var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            return IsRegionEmpty(regionManager, regionName);
        }

        /// <summary>
        /// Because the IsRegionEmpty check looks only at active views, a region whose views are all
        /// inactive is returned from without removing anything.
        /// </summary>
        public static void ClearRegion(IRegionManager regionManager, string regionName)
        {
            if (IsRegionEmpty(regionManager, regionName))
                return;

            var region = regionManager.Regions[regionName];
            // Removal walks from the last view to the first, so each Remove leaves the lower
            // indices still to be visited in place; with three views it removes ElementAt(2), then
            // 1, then 0.
            for (int i = region.Views.Count(); i > 0; i--)
            {
                region.Remove(region.Views.ElementAt(i - 1));
            }
        }

        public static void ClearRegion(string regionName)
        {
            var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            ClearRegion(regionManager, regionName);
        }

        public static void LoadView(IRegionManager regionManager, string regionName, string viewName, Action<NavigationResult> navigationCallback = null)
        {
            if (!RegionExists(regionManager, regionName))
                return;

            // viewName is read as a relative URI, and the callback overload is used only when a
            // callback was passed.
            var uri = new Uri(viewName, UriKind.Relative);
            if (navigationCallback != null)
                regionManager.RequestNavigate(regionName, uri, navigationCallback);
            else
                regionManager.RequestNavigate(regionName, uri);
        }

        public static void LoadView(string regionName, string viewName, Action<NavigationResult> navigationCallback = null)
        {
            var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            LoadView(regionManager, regionName, viewName, navigationCallback);
        }
    }
}
