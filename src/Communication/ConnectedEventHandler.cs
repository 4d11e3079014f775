using System;

namespace EnOceanTools.Communication
{
    /// <summary>
    /// Represents the method that will handle the connected event.
    /// </summary>
    /// <param name="sender">The connection instance that has called the event.</param>
    /// <param name="e">The event data.</param>
    public delegate void ConnectedEventHandler(object sender, EventArgs e);
}
