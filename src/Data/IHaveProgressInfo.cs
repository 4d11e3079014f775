/*
 * Exposes a ProgressInfo object and raises ProgressChanged on progress updates.
 */
namespace EnOceanTools.Data
{
    public interface IHaveProgressInfo
    {
        ProgressInfo ProgressInfo { get; }
        event ProgressChangedEventHandler ProgressChanged;
    }
}
