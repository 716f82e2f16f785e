#:project ../src/Platform.csproj
using Platform;

// Plays the game's part; each argument after the first is passed in as an accepted invite.
PlatformInvite.SetProvider(new ConsoleInviteProvider(args.FirstOrDefault()));
var invites = PlatformInvite.Provider;
Console.WriteLine($"initialized: {invites.IsInitialized()}");
// With no arguments, FirstOrDefault yields null, so this prints False and an empty token.
Console.WriteLine($"started over invite: {invites.ApplicationStartedOverInvite()} {invites.GetInviteTokenSetOnApplicationStart()}");
invites.RegisterInviteAcceptCallback(token => Console.WriteLine($"joining {token}"));
invites.StartSessionThatCanBeJoined("host-session", 1, 4);
invites.UpdateSessionThatCanBeJoined(2, 4);
// Skip(1) leaves out the start token, so the arguments "a b c" trigger joins for b and c only.
foreach (var token in args.Skip(1))
{
    invites.TriggerInviteAcceptCallbackForDebugging(token);
}
invites.StopSessionThatCanBeJoined();
PlatformInvite.SetProvider(null);

/// <summary>
/// A platform with no invite service of its own: the start-up token comes in from the command line.
/// </summary>
class ConsoleInviteProvider : BaseInviteProvider
{
    /// <summary>
    /// Null when the program got no arguments; ApplicationStartedOverInvite tests exactly this.
    /// </summary>
    private readonly string? _startToken;
    private bool _initialized;

    public ConsoleInviteProvider(string? startToken) { _startToken = startToken; }

    protected override void OnInitialize() { _initialized = true; }
    protected override void OnShutdown() { _initialized = false; }
    public override bool IsInitialized() { return _initialized; }
    public override bool ApplicationStartedOverInvite() { return _startToken != null; }
    public override string? GetInviteTokenSetOnApplicationStart() { return _startToken; }
    public override void StartSessionThatCanBeJoined(string token, int currentPlayers, int maxPlayers) { Console.WriteLine($"session {token} started: {currentPlayers} of {maxPlayers} players"); }
    public override void UpdateSessionThatCanBeJoined(int currentPlayers, int maxPlayers) { Console.WriteLine($"session updated: {currentPlayers} of {maxPlayers} players"); }
    public override void StopSessionThatCanBeJoined() { Console.WriteLine("session stopped"); }
}
