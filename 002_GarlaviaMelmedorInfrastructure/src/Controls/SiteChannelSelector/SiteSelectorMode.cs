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
        // Other names the callers use: the data view and the data reports need channels, the site reports and the log viewer a site.
        NoSensorType = FullComponent,
        NoSelectionAllowed = FullComponent,
        Hybrid = FullComponent,
        MultiSiteGraph = FullComponent,
        ReportSite = SingleSiteOnly,
        Site = SingleSiteOnly
    }
}
