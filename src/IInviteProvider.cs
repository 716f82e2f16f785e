/*
 * Declares the invite contract a platform provider implements, plus PlatformInvite, a
 * PlatformProvider typed to that contract.
 */
using System;

namespace Platform
{
    public class PlatformInvite : PlatformProvider<IInviteProvider>
    {
    }

    public interface IInviteProvider : IPlatformProvider
    {
        bool IsInitialized();
        bool ApplicationStartedOverInvite();
        string GetInviteTokenSetOnApplicationStart();
        void StartSessionThatCanBeJoined(string token, int currentPlayers, int maxPlayers);
        void UpdateSessionThatCanBeJoined(int currentPlayers, int maxPlayers);
        void StopSessionThatCanBeJoined();

        /// <summary>
        /// Callbacks receive the accepted invite token.
        /// </summary>
        void RegisterInviteAcceptCallback(Action<string> action);
        void UnregisterInviteAcceptCallback(Action<string> action);

        void TriggerInviteAcceptCallbackForDebugging(string token);
    }
}
