/*
 * Tests the V1 API against the native module the tests load. It covers starting and stopping,
 * Steam sign-in and the session it leaves, web tokens, the asynchronous game check with its
 * refusals, language, version and the web UI window. The Start, SignIn and CheckGame helpers each
 * make one call and pump APIModule_RunCallback once, relying on the answer being ready after that
 * pump. Several calls depend on order: sign-in needs a started module and the Steam id it was
 * started with, and the game check needs a signed-in session. Dispose uninitializes after each
 * test so the next test starts with the module not started.
 */
using System;
using Caldafen.PCClient;
using Xunit;

namespace APIModule_NET.Tests
{
    /// <summary>
    /// The V1 calls, through Caldafen.PCClient.API and the native stand-in built beside the tests.
    /// </summary>
    public class APIV1Tests : IDisposable
    {
        private const string SteamId = "76561198000000001";
        /// <summary>
        /// Starting and signing in with this id makes the game check answer GAME_RESTRICT.
        /// </summary>
        private const string RestrictedSteamId = "76561198000000666";
        private const string MaintenanceGameId = "MAINTENANCE_GAME";

        public void Dispose()
        {
            // Its result is ignored, so it does no harm when the test already uninitialized; a
            // second UnInitialize answers NOT_INITIALIZED.
            API.APIModule_UnInitialize();
        }

        private static API.ModuleAPICallbackResult Start(string steamId = SteamId)
        {
            API.ModuleAPICallbackResult? answer = null;
            API.APIModule_Initialize(new API.APIInitializeParams { environment = "live", platform_name = "steam", steam_app_id = "480", steam_id = steamId }, result => answer = result);
            API.APIModule_RunCallback();
            return answer.Value;
        }

        /// <summary>
        /// Sign-in passes its own steam_id, which must match the one given to Start, as the refusal
        /// test shows.
        /// </summary>
        private static (API.ModuleAPICallbackResult, API.CaldafenSigninInfo) SignIn(string steamId)
        {
            (API.ModuleAPICallbackResult, API.CaldafenSigninInfo)? answer = null;
            API.APIModule_CaldafenSigninFromSteam(new API.CaldafenSigninFromSteamParams { game_id = "MYGAME_ID", steam_session_token = "session-token", steam_app_id = "480", steam_id = steamId }, (result, info) => answer = (result, info));
            API.APIModule_RunCallback();
            return answer.Value;
        }

        private static (API.ModuleAPICallbackResult, API.GameCheckerResult) CheckGame(string gameId)
        {
            (API.ModuleAPICallbackResult, API.GameCheckerResult)? answer = null;
            // The game id varies by test; the build id and device key are fixed values.
            API.APIModule_GameCheckerAsync(new API.GameCheckerParams { game_id = gameId, build_id = "1", device_info = new API.DeviceInfoParams { device_key = "device" } }, (result, checkerResult) => answer = (result, checkerResult));
            API.APIModule_RunCallback();
            return answer.Value;
        }

        [Fact]
        public void Initialize_AnswersOnlyOnRunCallback()
        {
            API.ModuleAPICallbackResult? answer = null;
            API.APIModule_Initialize(new API.APIInitializeParams { environment = "live", platform_name = "steam", steam_app_id = "480", steam_id = SteamId }, result => answer = result);
            // The callback is never called inline; answer stays null until the pump below.
            Assert.Null(answer);

            API.APIModule_RunCallback();

            Assert.True(answer.Value.result.IsSuccessful());
            Assert.Equal((uint)API.APIModuleMethod.APIMODULE_INITIALIZE, answer.Value.result.method_code);
            Assert.Equal("APIModule", answer.Value.result.sdk_name);
        }

        [Fact]
        public void Initialize_RefusesASecondStartAnEmptySteamIdAndCallsBeforeIt()
        {
            var gdsInfo = new API.CaldafenGDSInfo();
            // Before any Start, GetGdsInfo answers NOT_INITIALIZED at once. An empty steam id then
            // fails Start with INVALID_PARAM and leaves the module unstarted.
            Assert.Equal((uint)API.ModuleCommonResultCode.MODULEAPI_NOT_INITIALIZED, API.APIModule_GetGdsInfo(ref gdsInfo).result_code);
            Assert.Equal((uint)API.ModuleCommonResultCode.MODULEAPI_INVALID_PARAM, Start(steamId: "").result.result_code);

            Assert.True(Start().result.IsSuccessful());

            Assert.Equal((uint)API.ModuleCommonResultCode.MODULEAPI_ALREADY_INITIALIZED, Start().result.result_code);
        }

        [Fact]
        public void UnInitialize_DropsThePendingCallback()
        {
            bool called = false;
            API.APIModule_Initialize(new API.APIInitializeParams { environment = "live", platform_name = "steam", steam_app_id = "480", steam_id = SteamId }, result => called = true);

            // UnInitialize before the pump drops the pending Initialize callback. A second
            // UnInitialize afterwards answers NOT_INITIALIZED.
            var result = API.APIModule_UnInitialize();
            API.APIModule_RunCallback();

            Assert.True(result.IsSuccessful());
            Assert.Equal((uint)API.APIModuleMethod.APIMODULE_UNINITIALIZE, result.method_code);
            Assert.False(called);
            Assert.Equal((uint)API.ModuleCommonResultCode.MODULEAPI_NOT_INITIALIZED, API.APIModule_UnInitialize().result_code);
        }

        [Fact]
        public void SigninFromSteam_ThenGetSigninInfoAndGetAuthTokenReturnThatSession()
        {
            Start();

            var (result, signedIn) = SignIn(SteamId);
            var signinInfo = new API.CaldafenSigninInfo();
            // The sign-in is kept as the session: GetSigninInfo and GetAuthToken (with a 256
            // buffer) return its token and member.
            var infoResult = API.APIModule_GetSigninInfo(ref signinInfo);
            string authToken = null;
            API.APIModule_GetAuthToken(ref authToken, 256);

            Assert.True(result.result.IsSuccessful());
            Assert.NotEmpty(signedIn.access_token);
            Assert.Equal("STEAM", signedIn.member.provider_cd);
            Assert.Equal(SteamId, signedIn.member.provider_user_id);
            Assert.True(infoResult.IsSuccessful());
            Assert.Equal(signedIn.access_token, signinInfo.access_token);
            Assert.Equal(signedIn.member.member_no, signinInfo.member.member_no);
            Assert.Equal(signedIn.access_token, authToken);
        }

        [Fact]
        public void SigninFromSteam_RefusesAnotherSteamUserAndLeavesNoSession()
        {
            Start();

            // This id differs from the one given to Start, so sign-in fails with
            // RESPONSE_INVALID_CODE and INVALID_PROVIDER_USER in external_error. access_token is
            // empty, not null. With the module started but no session, GetSigninInfo answers
            // MODULEAPI_FAIL rather than NOT_INITIALIZED.
            var (result, signedIn) = SignIn("76561198000000002");
            var signinInfo = new API.CaldafenSigninInfo();

            Assert.Equal((uint)API.ModuleCommonResultCode.MODULEAPI_RESPONSE_INVALID_CODE, result.result.result_code);
            Assert.Equal((int)API.CaldafenSigninResultCode.STOVESIGNINRESULT_INVALID_PROVIDER_USER, result.external_error);
            Assert.NotEmpty(result.error_message);
            Assert.Empty(signedIn.access_token);
            Assert.Equal((uint)API.ModuleCommonResultCode.MODULEAPI_FAIL, API.APIModule_GetSigninInfo(ref signinInfo).result_code);
        }

        [Fact]
        public void SetWebTokenFromVulcanus_IsTheAuthTokenReturnedNext()
        {
            Start();

            // The web token becomes the auth token read next. An empty web_token is refused with
            // INVALID_PARAM.
            var result = API.APIModule_SetWebTokenFromVulcanus(new API.SetWebTokenFromVulcanusParams { web_token = "web-token", refresh_token = "refresh", expire_in = 600 });
            string authToken = null;
            API.APIModule_GetAuthToken(ref authToken, 64);

            Assert.True(result.IsSuccessful());
            Assert.Equal("web-token", authToken);
            Assert.Equal((uint)API.ModuleCommonResultCode.MODULEAPI_INVALID_PARAM, API.APIModule_SetWebTokenFromVulcanus(new API.SetWebTokenFromVulcanusParams { web_token = "" }).result_code);
        }

        [Fact]
        public void GameCheckerAsync_ReturnsTheUserAndProvidersWithTheSessionExpiry()
        {
            Start();
            // The game check needs a signed-in session; its expire_time and member come from that
            // sign-in.
            var (_, signedIn) = SignIn(SteamId);

            var (result, checkerResult) = CheckGame("MYGAME_ID");

            Assert.True(result.result.IsSuccessful());
            Assert.Equal((uint)API.APIModuleMethod.APIMODULE_GAME_CHECKER_ASYNC, result.result.method_code);
            Assert.Equal(signedIn.access_token, checkerResult.access_token);
            Assert.NotEqual(0, checkerResult.expire_time);
            Assert.Equal(signedIn.expire_time, checkerResult.expire_time);
            Assert.Equal(signedIn.member.member_no, checkerResult.member.member_no);
            // Exactly one provider is listed, the Steam one used to sign in.
            var provider = Assert.Single(checkerResult.user.providers);
            Assert.Equal("STEAM", provider.provider_cd);
            Assert.Equal(SteamId, provider.provider_user_id);
            Assert.NotEmpty(checkerResult.transaction_id);
        }

        [Fact]
        public void GameCheckerAsync_RefusesWithoutSessionTheRestrictedUserAndTheGameUnderMaintenance()
        {
            Start(RestrictedSteamId);
            // The order builds three refusals. A check before sign-in answers UNAUTHORIZED, and a
            // check after the restricted sign-in answers GAME_RESTRICT. After restarting as the
            // normal user and signing in, the maintenance game answers GAME_SERVER_MAINTENANCE.
            var (unauthorized, _) = CheckGame("MYGAME_ID");
            SignIn(RestrictedSteamId);
            var (restricted, restrictedResult) = CheckGame("MYGAME_ID");
            API.APIModule_UnInitialize();
            Start();
            SignIn(SteamId);
            var (maintenance, maintenanceResult) = CheckGame(MaintenanceGameId);

            Assert.Equal((int)API.GameCheckResultCode.GAMECHECKRESULT_UNAUTHORIZED, unauthorized.external_error);
            Assert.Equal((uint)API.ModuleCommonResultCode.MODULEAPI_RESPONSE_INVALID_CODE, restricted.result.result_code);
            Assert.Equal((int)API.GameCheckResultCode.GAMECHECKRESULT_GAME_RESTRICT, restricted.external_error);
            Assert.NotEmpty(restrictedResult.item.ban_type_label);
            Assert.NotEmpty(restrictedResult.item.block_reason_cd);
            // A restricted answer has an empty access_token, together with the ban label and block
            // reason in item.
            Assert.Empty(restrictedResult.access_token);
            Assert.Equal((int)API.GameCheckResultCode.GAMECHECKRESULT_GAME_SERVER_MAINTENANCE, maintenance.external_error);
            Assert.NotEmpty(maintenanceResult.maintenance.title);
            Assert.NotEmpty(maintenanceResult.maintenance.end_dt);
        }

        [Fact]
        public void GetGdsInfo_ShowsTheLanguageLastSet()
        {
            Start();

            // GetGdsInfo then reports "ko" in lang. An empty language is refused with
            // INVALID_PARAM.
            var languageResult = API.APIModule_SetLanguage("ko");
            var gdsInfo = new API.CaldafenGDSInfo();
            var result = API.APIModule_GetGdsInfo(ref gdsInfo);

            Assert.True(languageResult.IsSuccessful());
            Assert.True(result.IsSuccessful());
            Assert.Equal((uint)API.APIModuleMethod.APIMODULE_GET_GDS_INFO, result.method_code);
            Assert.Equal("ko", gdsInfo.lang);
            Assert.NotEmpty(gdsInfo.nation);
            Assert.Equal((uint)API.ModuleCommonResultCode.MODULEAPI_INVALID_PARAM, API.APIModule_SetLanguage("").result_code);
        }

        [Fact]
        public void GetVersion_CutsTheStringToTheBuffer()
        {
            string version = null;
            string cut = null;

            var result = API.APIModule_GetVersion(ref version, 64);
            // A buffer of 4 returns the first 3 characters, so one place goes to the terminator:
            // with 64 the version is whole, with 4 it is cut to its first 3 characters.
            API.APIModule_GetVersion(ref cut, 4);

            Assert.True(result.IsSuccessful());
            Assert.True(version.Length > 3);
            Assert.Equal(version.Substring(0, 3), cut);
        }

        [Fact]
        public void SetWebUITargetWindow_TakesAWindowAndRefusesZero()
        {
            Start();

            // A nonzero handle is accepted and IntPtr.Zero is refused with INVALID_PARAM.
            Assert.True(API.APIModule_SetWebUITargetWindow(new IntPtr(0x1234)).IsSuccessful());
            Assert.Equal((uint)API.ModuleCommonResultCode.MODULEAPI_INVALID_PARAM, API.APIModule_SetWebUITargetWindow(IntPtr.Zero).result_code);
        }
    }
}
