namespace EnOceanTools.About
{
    /// <summary>
    /// Supplies the text and links shown in the about window.
    /// </summary>
    public interface IAboutDataProvider
    {
        string ExeDirectory { get; }
        string ExePath { get; }
        string Title { get; }
        string Version { get; }
        string Description { get; }
        string ReleaseDate { get; }
        string Product { get; }
        string Copyright { get; }
        string Company { get; }
        Link CompanyLink { get; }
        Link CompanyMailLink { get; }
        /// <summary>
        /// When false, the Customer, CustomerLink and CustomerMailLink values are not shown.
        /// </summary>
        bool CustomerVisible { get; }
        string Customer { get; }
        Link CustomerLink { get; }
        Link CustomerMailLink { get; }
    }
}
