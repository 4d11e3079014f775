namespace EnOceanTools.Communication
{
    /// <summary>
    /// A gateway connection state.
    /// </summary>
    public enum ConnectionStates
    {
        /// <summary>
        /// A connection request has been sent and not connected yet.
        /// </summary>
        Connecting = 0,
        /// <summary>
        /// Connected.
        /// </summary>
        Connected = 1,
        /// <summary>
        /// A disconnection request has been sent and not disconnected yet.
        /// </summary>
        Disconnecting = 2,
        /// <summary>
        /// Not connected.
        /// </summary>
        Disconnected = 3,
        /// <summary>
        /// Not connected because there is an error in connecting or while connected.
        /// </summary>
        Error = 4
    }
}
