namespace Platform
{
    /// <summary>
    /// Access point for the active provider of one platform service.
    /// </summary>
    public class PlatformProvider<T> where T : class, IPlatformProvider
    {
        /// <summary>
        /// The active provider, or null when none is set.
        /// </summary>
        public static T Provider { get; private set; }

        /// <summary>
        /// Shuts the active provider down, then makes the given one active and initializes it;
        /// null only shuts the active one down.
        /// </summary>
        public static void SetProvider(T provider)
        {
            Provider?.Shutdown();
            Provider = provider;
            provider?.Initialize();
        }
    }

    /// <summary>
    /// Lifecycle shared by every platform provider.
    /// </summary>
    public interface IPlatformProvider
    {
        void Initialize();
        void Shutdown();
    }
}
