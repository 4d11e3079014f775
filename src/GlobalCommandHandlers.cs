/*
 * Extension that makes sure a communicator is connected: it awaits ConnectAsync only when
 * IsConnected is false. An exception from ConnectAsync reaches the awaiting caller.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using EnOceanTools.Communication;

namespace EnOceanTools
{
    public static class GlobalCommandHandlers
    {
        public static async Task EnsureConnected(this ICommunicator communicator)
        {
            if (!communicator.IsConnected)
            {
                await communicator.ConnectAsync();
            }
        }
    }
}
