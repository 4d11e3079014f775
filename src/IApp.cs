/*
 * Application-wide services: the communicator, the default document container and the settings
 * provider.
 */
using EnOceanTools.Communication;
using EnOceanTools.Data;

namespace EnOceanTools
{
    public interface IApp
    {
        ICommunicator Communicator { get; }
        IDocumentContainer DefaultDocument { get; }
        IMySettings SettingsProvider { get; }
    }
}
