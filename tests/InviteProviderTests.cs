/*
 * Tests for invite providers. A counting subclass records lifecycle calls, so the tests can check
 * three things: swapping the active provider shuts the old one down before initializing the new
 * one, registered accept callbacks receive tokens, and an accept before initialization raises
 * nothing.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Platform.Tests
{
    public class InviteProviderTests
    {
        /// <summary>
        /// Counts lifecycle calls and exposes the protected accept trigger through Accept; the
        /// session and start-token overrides do nothing.
        /// </summary>
        private class CountingProvider : BaseInviteProvider
        {
            public int Initialized;
            public int ShutDown;

            protected override void OnInitialize() { Initialized++; }
            protected override void OnShutdown() { ShutDown++; }
            /// <summary>
            /// Initialized while more initializations than shutdowns were counted: 1 and 0 gives
            /// true, 1 and 1 gives false.
            /// </summary>
            public override bool IsInitialized() { return Initialized > ShutDown; }
            public override bool ApplicationStartedOverInvite() { return false; }
            public override string GetInviteTokenSetOnApplicationStart() { return null; }
            public override void StartSessionThatCanBeJoined(string token, int currentPlayers, int maxPlayers) { }
            public override void UpdateSessionThatCanBeJoined(int currentPlayers, int maxPlayers) { }
            public override void StopSessionThatCanBeJoined() { }
            public void Accept(string token) { TriggerInviteAcceptCallbacks(token); }
        }

        [Fact]
        public void SetProviderShutsTheActiveOneDownAndInitializesTheNewOne()
        {
            var first = new CountingProvider();
            var second = new CountingProvider();
            PlatformInvite.SetProvider(first);
            PlatformInvite.SetProvider(second);
            // The first provider was initialized by the first swap and shut down by the second.
            Assert.Equal((1, 1), (first.Initialized, first.ShutDown));
            Assert.Equal((1, 0), (second.Initialized, second.ShutDown));
            Assert.Same(second, PlatformInvite.Provider);
            // Passing null shuts the second provider down without initializing anything.
            PlatformInvite.SetProvider(null);
            Assert.Equal(1, second.ShutDown);
        }

        [Fact]
        public void AcceptReachesARegisteredCallbackOnceUntilItIsUnregistered()
        {
            var provider = new CountingProvider();
            provider.Initialize();
            var received = new List<string>();
            Action<string> callback = received.Add;
            // Unregisters itself while it is being invoked, which tests removal during dispatch.
            void Once(string token) { provider.UnregisterInviteAcceptCallback(Once); }
            provider.RegisterInviteAcceptCallback(Once);
            provider.RegisterInviteAcceptCallback(callback);
            provider.RegisterInviteAcceptCallback(callback);
            provider.Accept("lobby-1");
            provider.RegisterInviteAcceptCallback(Once);
            provider.TriggerInviteAcceptCallbackForDebugging("debug-2");
            provider.UnregisterInviteAcceptCallback(callback);
            provider.Accept("lobby-3");
            // Callback was registered twice, yet each token is expected once, and lobby-3 is
            // absent because callback was removed first.
            Assert.Equal(new[] { "lobby-1", "debug-2" }, received);
        }

        [Fact]
        public void AcceptBeforeInitializeIsDropped()
        {
            // Passes as long as the call throws nothing; no callback is registered.
            new CountingProvider().Accept("early");
        }
    }
}
