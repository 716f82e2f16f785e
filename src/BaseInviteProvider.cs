/*
 * Abstract Unity component base for platform invite providers: Initialize creates the callback
 * list and then runs the subclass setup hook, and Shutdown runs its teardown hook. Subclasses
 * report an accepted invite through TriggerInviteAcceptCallbacks, which passes the token to every
 * registered callback. Initialize must run before Register or Unregister, which use the list
 * without a null check.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Platform
{
    public abstract class BaseInviteProvider : MonoBehaviour, IInviteProvider
    {
        private List<Action<string>> _inviteAcceptCallbacks;

        protected abstract void OnInitialize();
        protected abstract void OnShutdown();

        public void Initialize()
        {
            // The list exists before OnInitialize runs, so any trigger raised during subclass
            // setup finds an empty list rather than null.
            _inviteAcceptCallbacks = new List<Action<string>>();
            this.OnInitialize();
        }

        public void Update() { }

        public void Shutdown()
        {
            this.OnShutdown();
        }

        public abstract bool IsInitialized();
        public abstract bool ApplicationStartedOverInvite();
        public abstract string GetInviteTokenSetOnApplicationStart();
        public abstract void StartSessionThatCanBeJoined(string token, int currentPlayers, int maxPlayers);
        public abstract void UpdateSessionThatCanBeJoined(int currentPlayers, int maxPlayers);
        public abstract void StopSessionThatCanBeJoined();

        protected void TriggerInviteAcceptCallbacks(string token)
        {
            if (_inviteAcceptCallbacks == null)
            {
                return;
            }

            // Iterating a snapshot lets a callback register or unregister during dispatch without
            // breaking the enumeration.
            foreach (var action in _inviteAcceptCallbacks.ToArray())
            {
                action?.Invoke(token);
            }
        }

        public void RegisterInviteAcceptCallback(Action<string> action)
        {
            // A delegate already in the list is not added again, so each one runs once per
            // trigger.
            if (!_inviteAcceptCallbacks.Contains(action))
            {
                _inviteAcceptCallbacks.Add(action);
            }
        }

        public void UnregisterInviteAcceptCallback(Action<string> action)
        {
            if (_inviteAcceptCallbacks.Contains(action))
            {
                _inviteAcceptCallbacks.Remove(action);
            }
        }

        public void TriggerInviteAcceptCallbackForDebugging(string token)
        {
            // Public entry that injects a token without a platform event.
            Array.ForEach(_inviteAcceptCallbacks.ToArray(), o => o?.Invoke(token));
        }
    }
}
