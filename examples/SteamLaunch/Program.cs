/*
 * Drives the V3 facade from start to shutdown. It checks for exactly six arguments, starts the
 * SDK, and runs the Steam game check. If the check answers that the terms are not agreed, it
 * fetches and prints the terms, agrees to them and checks again. Each asynchronous call gives its
 * answer to a lambda that fills a nullable local, and the code spins on
 * Caldafen_APIModule_RunCallback until that local is set. After Initialize succeeds, each failure
 * path exits through Stop so the SDK is uninitialized first. Exit code 2 means bad usage, 1 a
 * failed call, 0 success.
 */
using System;
using static Caldafen.PCSDK.V3.APIModule;

// What a game does at start with the V3 facade: start the SDK, pass the Steam game check (agreeing to
// the game's terms when asked), show what came back, and shut the SDK down.
if (args.Length != 6)
{
    Console.WriteLine("usage: SteamLaunch <environment> <platform-name> <steam-app-id> <steam-user-id> <game-id> <steam-session-token>");
    return 2;
}
string gameId = args[4];
string sessionToken = args[5];

IModuleAPICallbackResult? started = null;
// The lambda only stores the result. Without the RunCallback loop below, started would stay null
// and started.Value would throw.
Caldafen_APIModule_Initialize(new IModuleAPIInitializeParam { Environment = args[0], PlatformName = args[1], SteamAppId = args[2], SteamUserId = args[3] }, result => started = result);
while (started == null)
    Caldafen_APIModule_RunCallback();
if (!Succeeded("Initialize", started.Value))
    return 1;

var check = CheckGame();
// Only the NotAgreeTerms external error leads into the terms path. Any other failure falls through
// to the GameCheckerForSteam check below and ends the program.
if (check.result.ExternalError == (int)ECaldafenGameCheckerForSteamResultCode.k_ECaldafenGameCheckerForSteamResultCode_NotAgreeTerms)
{
    (IModuleAPICallbackResult result, IModuleFetchGameTermsForSteamOutcome terms)? fetched = null;
    // Only the titles of the fetched contents are shown; the rest of the terms outcome is not
    // used.
    Caldafen_APIModule_FetchGameTermsForSteam(new IModuleFetchGameTermsForSteamParam { GameId = gameId, AgType = ECaldafenFetchGameTermsForSteamAgType.k_ECaldafenFetchGameTermsForSteamAgType_Steam }, (result, terms) => fetched = (result, terms));
    while (fetched == null)
        Caldafen_APIModule_RunCallback();
    if (!Succeeded("FetchGameTermsForSteam", fetched.Value.result))
        return Stop(1);
    foreach (var content in fetched.Value.terms.Contents)
        Console.WriteLine($"terms: {content.Title}");

    IModuleAPICallbackResult? agreed = null;
    // The agreement outcome is ignored; only its result decides whether to go on.
    Caldafen_APIModule_AgreeToGameTermsForSteam(new IModuleAgreeToGameTermsForSteamParam { GameId = gameId, SteamSessionToken = sessionToken }, (result, agreement) => agreed = result);
    while (agreed == null)
        Caldafen_APIModule_RunCallback();
    if (!Succeeded("AgreeToGameTermsForSteam", agreed.Value))
        return Stop(1);

    // The check is repeated once only. If it fails again, even with NotAgreeTerms, the Succeeded
    // check below stops the program.
    check = CheckGame();
}
if (!Succeeded("GameCheckerForSteam", check.result))
    return Stop(1);
Console.WriteLine($"member: {check.outcome.Member.MemberNo} {check.outcome.Member.Nickname}");
Console.WriteLine($"access token: {check.outcome.AccessToken}");
Console.WriteLine($"region: {check.outcome.GdsInfo.Nation} {check.outcome.GdsInfo.Timezone}");

string version = null;
// 64 is the buffer length handed to the SDK for the version string.
if (!SyncSucceeded("GetVersion", Caldafen_APIModule_GetVersion(ref version, 64)))
    return Stop(1);
Console.WriteLine($"version: {version}");

var gdsInfo = new IModuleCaldafenGDSInfo();
if (!SyncSucceeded("GetGdsInfo", Caldafen_APIModule_GetGdsInfo(ref gdsInfo)))
    return Stop(1);
Console.WriteLine($"gds: nation {gdsInfo.Nation}, regulation {gdsInfo.Regulation}, timezone {gdsInfo.Timezone}, utc offset {gdsInfo.UtcOffset}, lang {gdsInfo.Lang}");

// Returns 0 only when the final UnInitialize also succeeds.
return SyncSucceeded("UnInitialize", Caldafen_APIModule_UnInitialize()) ? 0 : 1;

(IModuleAPICallbackResult result, IModuleGameCheckerForSteamOutcome outcome) CheckGame()
{
    (IModuleAPICallbackResult, IModuleGameCheckerForSteamOutcome)? answer = null;
    // The local function captures gameId and sessionToken from the top-level code. It pumps
    // callbacks until the answer tuple is filled, so it blocks the caller until then.
    Caldafen_APIModule_GameCheckerForSteam(new IModuleGameCheckerForSteamParam { GameId = gameId, SteamSessionToken = sessionToken }, (result, outcome) => answer = (result, outcome));
    while (answer == null)
        Caldafen_APIModule_RunCallback();
    return answer.Value;
}

static bool Succeeded(string call, IModuleAPICallbackResult answer)
{
    if (!answer.Result.IsSuccessful)
        Console.WriteLine($"{call} failed: result code {answer.Result.ResultCode}, external error {answer.ExternalError}, {answer.ErrorMessage}{answer.Result.ExceptionMessage}");
    return answer.Result.IsSuccessful;
}

// Wraps a synchronous result as a callback result with a null error message and external error 0,
// so one printer serves both kinds of call.
static bool SyncSucceeded(string call, IModuleAPIResult answer) => Succeeded(call, new IModuleAPICallbackResult(answer, null, 0));

static int Stop(int exitCode)
{
    // The UnInitialize result is ignored so that the exit code the caller chose is kept.
    Caldafen_APIModule_UnInitialize();
    return exitCode;
}
