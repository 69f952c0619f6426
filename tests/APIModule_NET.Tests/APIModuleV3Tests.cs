/*
 * Tests the V3 facade end to end against the native module the tests load. It covers starting and
 * stopping, the Steam game check with its terms flow, restricted and maintenance answers, refused
 * parameters, language and GDS info, and reading the version. Each async helper makes one call and
 * pumps Caldafen_APIModule_RunCallback once, so it relies on the answer being ready after one
 * pump; answer.Value throws otherwise. Dispose uninitializes after every test, so each test begins
 * with the module not started.
 */
using System;
using Xunit;
using V3 = Caldafen.PCSDK.V3.APIModule;

namespace APIModule_NET.Tests
{
    /// <summary>
    /// The V3 calls, through Caldafen.PCSDK.V3.APIModule and the native stand-in built beside the tests.
    /// </summary>
    public class APIModuleV3Tests : IDisposable
    {
        private const string SteamUserId = "76561198000000001";
        /// <summary>
        /// Starting with this id is what makes the game check answer GameRestrict in the restrict
        /// test.
        /// </summary>
        private const string RestrictedSteamUserId = "76561198000000666";
        private const string GameId = "MYGAME_ID";
        /// <summary>
        /// Checking this game id makes the game check answer GameServerMaintenance.
        /// </summary>
        private const string MaintenanceGameId = "MAINTENANCE_GAME";

        /// <summary>
        /// xUnit calls this after each test. The result is ignored, so it does no harm when the
        /// test has already uninitialized.
        /// </summary>
        public void Dispose()
        {
            V3.Caldafen_APIModule_UnInitialize();
        }

        /// <summary>
        /// Uses the default SteamUserId unless a test passes another, such as an empty or
        /// restricted id.
        /// </summary>
        private static V3.IModuleAPICallbackResult Start(string steamUserId = SteamUserId)
        {
            V3.IModuleAPICallbackResult? answer = null;
            V3.Caldafen_APIModule_Initialize(new V3.IModuleAPIInitializeParam { Environment = "live", PlatformName = "steam", SteamAppId = "480", SteamUserId = steamUserId }, result => answer = result);
            V3.Caldafen_APIModule_RunCallback();
            return answer.Value;
        }

        private static (V3.IModuleAPICallbackResult, V3.IModuleGameCheckerForSteamOutcome) CheckGame(string gameId)
        {
            (V3.IModuleAPICallbackResult, V3.IModuleGameCheckerForSteamOutcome)? answer = null;
            V3.Caldafen_APIModule_GameCheckerForSteam(new V3.IModuleGameCheckerForSteamParam { GameId = gameId, SteamSessionToken = "session-token" }, (result, outcome) => answer = (result, outcome));
            V3.Caldafen_APIModule_RunCallback();
            return answer.Value;
        }

        private static (V3.IModuleAPICallbackResult, V3.IModuleFetchGameTermsForSteamOutcome) FetchTerms(string gameId, V3.ECaldafenFetchGameTermsForSteamAgType agType)
        {
            (V3.IModuleAPICallbackResult, V3.IModuleFetchGameTermsForSteamOutcome)? answer = null;
            V3.Caldafen_APIModule_FetchGameTermsForSteam(new V3.IModuleFetchGameTermsForSteamParam { GameId = gameId, AgType = agType }, (result, outcome) => answer = (result, outcome));
            V3.Caldafen_APIModule_RunCallback();
            return answer.Value;
        }

        private static (V3.IModuleAPICallbackResult, V3.IModuleAgreeToGameTermsForSteamOutcome) AgreeToTerms(string gameId)
        {
            (V3.IModuleAPICallbackResult, V3.IModuleAgreeToGameTermsForSteamOutcome)? answer = null;
            V3.Caldafen_APIModule_AgreeToGameTermsForSteam(new V3.IModuleAgreeToGameTermsForSteamParam { GameId = gameId, SteamSessionToken = "session-token" }, (result, outcome) => answer = (result, outcome));
            V3.Caldafen_APIModule_RunCallback();
            return answer.Value;
        }

        [Fact]
        public void Initialize_AnswersOnRunCallbackAndRefusesAnEmptySteamUserId()
        {
            // An empty SteamUserId is refused with InvalidParam through the callback. The module
            // stays uninitialized, so the next Start succeeds.
            Assert.Equal((uint)V3.ECaldafenModuleCommonResultCode.k_ECaldafenModuleCommonResultCode_InvalidParam, Start(steamUserId: "").Result.ResultCode);

            var started = Start();

            Assert.True(started.Result.IsSuccessful);
            Assert.Equal((uint)V3.ECaldafenAPIModuleMethodCode.k_ECaldafenAPIModuleMethodCode_Initialize, started.Result.MethodCode);
            Assert.Equal("APIModule", started.Result.SDKName);
            // A second Start while started answers AlreadyInitialized.
            Assert.Equal((uint)V3.ECaldafenModuleCommonResultCode.k_ECaldafenModuleCommonResultCode_AlreadyInitialized, Start().Result.ResultCode);
        }

        [Fact]
        public void UnInitialize_DropsThePendingCallbackAndLaterCallsAreNotInitialized()
        {
            bool called = false;
            V3.Caldafen_APIModule_Initialize(new V3.IModuleAPIInitializeParam { Environment = "live", PlatformName = "steam", SteamAppId = "480", SteamUserId = SteamUserId }, result => called = true);

            // UnInitialize before any pump drops the pending Initialize callback, so the pump
            // below never sets called.
            var result = V3.Caldafen_APIModule_UnInitialize();
            V3.Caldafen_APIModule_RunCallback();
            // A game check after UnInitialize still answers through its callback, with
            // NotInitialized.
            var (afterwards, _) = CheckGame(GameId);

            Assert.True(result.IsSuccessful);
            Assert.Equal((uint)V3.ECaldafenAPIModuleMethodCode.k_ECaldafenAPIModuleMethodCode_UnInitialize, result.MethodCode);
            Assert.False(called);
            Assert.Equal((uint)V3.ECaldafenModuleCommonResultCode.k_ECaldafenModuleCommonResultCode_NotInitialized, afterwards.Result.ResultCode);
        }

        [Fact]
        public void GameCheckerForSteam_PassesOnceTheFetchedTermsAreAgreed()
        {
            Start();

            // The order matters. The first check fails with NotAgreeTerms, then terms are fetched
            // and agreed, and the same check then passes. A failed check reports the common code
            // ResponseInvalidCode and puts the game-check code in ExternalError.
            var (notAgreed, _) = CheckGame(GameId);
            var (fetched, terms) = FetchTerms(GameId, V3.ECaldafenFetchGameTermsForSteamAgType.k_ECaldafenFetchGameTermsForSteamAgType_Steam);
            var (agreed, agreement) = AgreeToTerms(GameId);
            var (passed, outcome) = CheckGame(GameId);

            Assert.Equal((uint)V3.ECaldafenModuleCommonResultCode.k_ECaldafenModuleCommonResultCode_ResponseInvalidCode, notAgreed.Result.ResultCode);
            Assert.Equal((int)V3.ECaldafenGameCheckerForSteamResultCode.k_ECaldafenGameCheckerForSteamResultCode_NotAgreeTerms, notAgreed.ExternalError);
            Assert.True(fetched.Result.IsSuccessful);
            Assert.Equal((uint)V3.ECaldafenAPIModuleMethodCode.k_ECaldafenAPIModuleMethodCode_FetchGameTermsForSteam, fetched.Result.MethodCode);
            // The Steam terms come as 2 contents, each with AgreeType "STEAM" and a title.
            Assert.Equal(2, terms.ContentCount);
            Assert.All(terms.Contents, content => Assert.Equal("STEAM", content.AgreeType));
            Assert.All(terms.Contents, content => Assert.NotEmpty(content.Title));
            Assert.True(agreed.Result.IsSuccessful);
            // The agreement answers with a Guid string that must parse as a GUID.
            Assert.True(Guid.TryParse(agreement.Guid, out _));
            Assert.True(passed.Result.IsSuccessful);
            Assert.Equal((uint)V3.ECaldafenAPIModuleMethodCode.k_ECaldafenAPIModuleMethodCode_GameCheckerForSteam, passed.Result.MethodCode);
            Assert.NotEmpty(outcome.AccessToken);
            Assert.NotEmpty(outcome.RefreshToken);
            Assert.NotEqual(0, outcome.Member.MemberNo);
            Assert.Equal("STEAM", outcome.Member.ProviderCd);
            Assert.NotEmpty(outcome.User.UserId);
            Assert.NotEmpty(outcome.GdsInfo.Nation);
            // On a passing check, RestrictInfo.Type and MaintenanceInfo.Type are null.
            Assert.Null(outcome.RestrictInfo.Type);
            Assert.Null(outcome.MaintenanceInfo.Type);
        }

        [Fact]
        public void GameCheckerForSteam_CarriesRestrictInfoAndMaintenanceInfo()
        {
            Start(RestrictedSteamUserId);
            var (restricted, restrictedOutcome) = CheckGame(GameId);
            // UnInitialize comes before the second Start, since starting again while started would
            // answer AlreadyInitialized.
            V3.Caldafen_APIModule_UnInitialize();
            Start();
            var (maintenance, maintenanceOutcome) = CheckGame(MaintenanceGameId);

            Assert.Equal((int)V3.ECaldafenGameCheckerForSteamResultCode.k_ECaldafenGameCheckerForSteamResultCode_GameRestrict, restricted.ExternalError);
            Assert.NotEmpty(restricted.ErrorMessage);
            Assert.NotEmpty(restrictedOutcome.RestrictInfo.BanTypeLabel);
            Assert.True(restrictedOutcome.RestrictInfo.EndDt > restrictedOutcome.RestrictInfo.StartDt);
            // A restricted answer carries no access token; AccessToken is null.
            Assert.Null(restrictedOutcome.AccessToken);
            Assert.Equal((int)V3.ECaldafenGameCheckerForSteamResultCode.k_ECaldafenGameCheckerForSteamResultCode_GameServerMaintenance, maintenance.ExternalError);
            Assert.Equal(MaintenanceGameId, maintenanceOutcome.MaintenanceInfo.GameId);
            Assert.NotEmpty(maintenanceOutcome.MaintenanceInfo.Title);
        }

        [Fact]
        public void TermsCalls_RefuseAnEmptyGameIdAndAnUnknownAgType()
        {
            Start();

            // _Max is outside the known agreement types, so the fetch is refused with InvalidParam
            // and Contents comes back empty rather than null. An empty game id in AgreeToTerms is
            // refused the same way and leaves Guid null.
            var (unknownAgType, noTerms) = FetchTerms(GameId, V3.ECaldafenFetchGameTermsForSteamAgType.k_ECaldafenFetchGameTermsForSteamAgType_Max);
            var (noGame, noAgreement) = AgreeToTerms("");

            Assert.Equal((uint)V3.ECaldafenModuleCommonResultCode.k_ECaldafenModuleCommonResultCode_InvalidParam, unknownAgType.Result.ResultCode);
            Assert.Empty(noTerms.Contents);
            Assert.Equal((uint)V3.ECaldafenModuleCommonResultCode.k_ECaldafenModuleCommonResultCode_InvalidParam, noGame.Result.ResultCode);
            Assert.Null(noAgreement.Guid);
        }

        [Fact]
        public void GetGdsInfo_ShowsTheLanguageLastSet()
        {
            Start();

            // SetLanguage answers at once; GetGdsInfo then reports the language set last in Lang.
            var languageResult = V3.Caldafen_APIModule_SetLanguage("ja");
            var gdsInfo = new V3.IModuleCaldafenGDSInfo();
            var result = V3.Caldafen_APIModule_GetGdsInfo(ref gdsInfo);

            Assert.True(languageResult.IsSuccessful);
            Assert.Equal((uint)V3.ECaldafenAPIModuleMethodCode.k_ECaldafenAPIModuleMethodCode_SetLanguage, languageResult.MethodCode);
            Assert.True(result.IsSuccessful);
            Assert.Equal((uint)V3.ECaldafenAPIModuleMethodCode.k_ECaldafenAPIModuleMethodCode_GetGdsInfo, result.MethodCode);
            Assert.Equal("ja", gdsInfo.Lang);
            Assert.NotEmpty(gdsInfo.Timezone);
        }

        [Fact]
        public void GetVersion_AnswersTheVersionAndAManagedExceptionForALengthAboveIntMax()
        {
            // No Start is needed here; GetVersion works on a module that is not initialized.
            string version = null;
            string unchanged = "old";

            var result = V3.Caldafen_APIModule_GetVersion(ref version, 64);
            // int.MaxValue + 1 does not fit an int length. The call answers ManagedException with
            // the GetVersion method code instead of throwing, and it still overwrites the ref
            // string "old" with an empty string.
            var tooLong = V3.Caldafen_APIModule_GetVersion(ref unchanged, (uint)int.MaxValue + 1);

            Assert.True(result.IsSuccessful);
            Assert.NotEmpty(version);
            Assert.Equal((uint)V3.ECaldafenModuleCommonResultCode.k_ECaldafenModuleCommonResultCode_ManagedException, tooLong.ResultCode);
            Assert.Equal((uint)V3.ECaldafenAPIModuleMethodCode.k_ECaldafenAPIModuleMethodCode_GetVersion, tooLong.MethodCode);
            Assert.NotEmpty(tooLong.ExceptionMessage);
            Assert.Equal(string.Empty, unchanged);
        }
    }
}
