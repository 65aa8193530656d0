namespace TELBEZO.Authentication.Enumerations
{
    /// <summary>
    /// Which tenant environment to use
    /// </summary>
    public enum AuthenticationEnvironment
    {
        /// <summary>
        /// The development environment
        /// </summary>
        Development,
        /// <summary>
        /// The production environment
        /// </summary>
        Production,
        /// <summary>
        /// The staging environment
        /// </summary>
        Staging,
        Test,
        Local,
        // Other names callers use for the environments above.
        Demo = Development,
        Live = Production
    }
}
