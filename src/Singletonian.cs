namespace RalneTia
{
    /// <summary>
    /// Process-wide flags shared between the input handling parts.
    /// </summary>
    class Singletonian
    {
        public static Singletonian Instance { get; } = new Singletonian();

        /// <summary>
        /// True while InputHandler relays a key from another keyboard with SendKeys.
        /// </summary>
        public bool AcceptKeyForced;
    }
}
