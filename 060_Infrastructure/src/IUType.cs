namespace Infrastructure
{
    /// <summary>
    /// Tells apart client, server and server-side client IU operations.
    /// </summary>
    public enum IUType
    {
        /// <summary>
        /// This indicates its a client IU operation
        /// </summary>
        Client,
        
        /// <summary>
        /// This indicates its a OP Server IU operation
        /// </summary>
        OPServer,

        /// <summary>
        /// This indicates its a OP Client IU operation
        /// </summary>
        OPClient,

        /// <summary>
        /// The upgrade wizard's client run (022)
        /// </summary>
        AsClient,

        /// <summary>
        /// The upgrade wizard's and the shell auto-update's server run (022, 012)
        /// </summary>
        Server,
    }
}
