namespace EnOceanTools.Data
{
    /// <summary>
    /// Represents the method that will handle a progress changed event.
    /// </summary>
    /// <param name="sender">The instance the event comes from.</param>
    /// <param name="e">The event data.</param>
    public delegate void ProgressChangedEventHandler(object sender, MyProgressChangedEventArgs e);
}
