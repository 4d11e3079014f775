using System;

namespace EnOceanTools.Communication
{
    /// <summary>
    /// Represents the method that will handle the disconnected event.
    /// </summary>
    /// <param name="sender">The connection instance that has called the event.</param>
    /// <param name="e">The event data.</param>
    public delegate void DisconnectedEventHandler(object sender, EventArgs e);
}
