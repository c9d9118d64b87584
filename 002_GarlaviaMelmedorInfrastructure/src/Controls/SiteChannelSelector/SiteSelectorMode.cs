namespace Garlavia.Melmedor.Infrastructure.Controls.SiteChannelSelector
{
    /// <summary>
    /// Controls whether the selector allows one site, several, or both.
    /// </summary>
    public enum SiteSelectorMode
    {
        FullComponent,
        SingleSiteOnly,
        MultiSiteOnly,
        NoSelectionAllowed,
        Hybrid,
        MultiSiteGraph,
        ReportSite,
        NoSensorType,
        Site
    }
}
