/*
 * Declares the enums, callback delegates and value structs that the APIModule wrapper methods take
 * and return. The enums hold method codes that tag each result, type kinds that choose which
 * native param CreateParamAs builds, per-call server result codes and the common result codes,
 * including ManagedException. Parameter structs are mutable and are copied property by property
 * into native params. Result and outcome structs are readonly and set only through their
 * constructors. When the managed side fails, callbacks receive a default outcome, with null
 * strings, zeroed numbers and default nested structs.
 */
using System;
#region Enums
namespace Caldafen.PCSDK.V3
{
    public static partial class APIModule
    {
        /// <summary>
        /// Converted with Convert.ToUInt32 and stored in IModuleAPIResult.MethodCode, so a result
        /// names the call it came from; for example, 80 marks GameCheckerForSteam.
        /// </summary>
        public enum ECaldafenAPIModuleMethodCode : int
        {
            k_ECaldafenAPIModuleMethodCode_Initialize = 1,
            k_ECaldafenAPIModuleMethodCode_UnInitialize = 2,
            k_ECaldafenAPIModuleMethodCode_GetVersion = 3,
            k_ECaldafenAPIModuleMethodCode_RunCallback = 4,
            k_ECaldafenAPIModuleMethodCode_SetLanguage = 5,
            k_ECaldafenAPIModuleMethodCode_GetGdsInfo = 6,
            k_ECaldafenAPIModuleMethodCode_GameCheckerForSteam = 80,
            k_ECaldafenAPIModuleMethodCode_FetchGameTermsForSteam = 81,
            k_ECaldafenAPIModuleMethodCode_AgreeToGameTermsForSteam = 82,
            k_ECaldafenAPIModuleMethodCode_Max = 2147483647
        }
        /// <summary>
        /// In the wrapper methods, kinds 500 to 503 are passed to CreateParamAs, one for each
        /// request method. Invalid is -1 and Base is 0.
        /// </summary>
        public enum ECaldafenAPIModuleTypeKind : int
        {
            k_ECaldafenAPIModuleTypeKind_Invalid = -1,
            k_ECaldafenAPIModuleTypeKind_Base = 0,
            k_ECaldafenAPIModuleTypeKind_APIResult = 1,
            k_ECaldafenAPIModuleTypeKind_APICallbackResult = 2,
            k_ECaldafenAPIModuleTypeKind_CaldafenGDSInfo = 3,
            k_ECaldafenAPIModuleTypeKind_GameCheckerForSteamOutcome = 10,
            k_ECaldafenAPIModuleTypeKind_GameCheckerForSteamMember = 11,
            k_ECaldafenAPIModuleTypeKind_GameCheckerForSteamUser = 12,
            k_ECaldafenAPIModuleTypeKind_GameCheckerForSteamGdsInfo = 13,
            k_ECaldafenAPIModuleTypeKind_GameCheckerForSteamRestrictInfo = 14,
            k_ECaldafenAPIModuleTypeKind_GameCheckerForSteamMaintenanceInfo = 15,
            k_ECaldafenAPIModuleTypeKind_FetchGameTermsForSteamOutcome = 20,
            k_ECaldafenAPIModuleTypeKind_FetchGameTermsForSteamContent = 21,
            k_ECaldafenAPIModuleTypeKind_AgreeToGameTermsForSteamOutcome = 30,
            k_ECaldafenAPIModuleTypeKind_APIInitializeParam = 500,
            k_ECaldafenAPIModuleTypeKind_GameCheckerForSteamParam = 501,
            k_ECaldafenAPIModuleTypeKind_FetchGameTermsForSteamParam = 502,
            k_ECaldafenAPIModuleTypeKind_AgreeToGameTermsForSteamParam = 503,
            k_ECaldafenAPIModuleTypeKind_Max = 2147483647
        }
        /// <summary>
        /// A separate range from ECaldafenModuleCommonResultCode: values such as 400000 lie far
        /// outside the common codes 0 to 255, and nothing in the wrapper converts between the two
        /// sets.
        /// </summary>
        public enum ECaldafenAgreeToGameTermsForSteamResultCode : int
        {
            k_ECaldafenAgreeToGameTermsForSteamResultCode_Success = 0,
            k_ECaldafenAgreeToGameTermsForSteamResultCode_BlockedIP = 49500,
            k_ECaldafenAgreeToGameTermsForSteamResultCode_BadRequest = 400000,
            k_ECaldafenAgreeToGameTermsForSteamResultCode_InvalidProvider = 401000,
            k_ECaldafenAgreeToGameTermsForSteamResultCode_GameDataNotFound = 404000,
            k_ECaldafenAgreeToGameTermsForSteamResultCode_GameTermsNotFound = 404200,
            k_ECaldafenAgreeToGameTermsForSteamResultCode_ServerErr = 500000,
            k_ECaldafenAgreeToGameTermsForSteamResultCode_ServerErrCommunication = 500001,
            k_ECaldafenAgreeToGameTermsForSteamResultCode_ServerErrCircuitOpen = 500002,
            k_ECaldafenAgreeToGameTermsForSteamResultCode_Max = 2147483647
        }
        /// <summary>
        /// Passed to the native param through SetAgType; because Default is 0, a param whose AgType
        /// was never assigned sends Default.
        /// </summary>
        public enum ECaldafenFetchGameTermsForSteamAgType : int
        {
            k_ECaldafenFetchGameTermsForSteamAgType_Default = 0,
            k_ECaldafenFetchGameTermsForSteamAgType_Steam = 1,
            k_ECaldafenFetchGameTermsForSteamAgType_Mig = 2,
            k_ECaldafenFetchGameTermsForSteamAgType_Max = 2147483647
        }
        /// <summary>
        /// Has no BlockedIP, InvalidProvider or ServerErrCircuitOpen values, so a switch written
        /// for the Agree or GameChecker codes is not a match for this set.
        /// </summary>
        public enum ECaldafenFetchGameTermsForSteamResultCode : int
        {
            k_ECaldafenFetchGameTermsForSteamResultCode_Success = 0,
            k_ECaldafenFetchGameTermsForSteamResultCode_BadRequest = 400000,
            k_ECaldafenFetchGameTermsForSteamResultCode_GameDataNotFound = 404000,
            k_ECaldafenFetchGameTermsForSteamResultCode_GameTermsNotFound = 404200,
            k_ECaldafenFetchGameTermsForSteamResultCode_ServerErr = 500000,
            k_ECaldafenFetchGameTermsForSteamResultCode_ServerErrCommunication = 500001,
            k_ECaldafenFetchGameTermsForSteamResultCode_Max = 2147483647
        }
        /// <summary>
        /// The widest of the per-call sets: besides the codes shared with Agree it adds
        /// GameRestrict, InvalidGameClientKey, NotAgreeTerms and GameServerMaintenance.
        /// </summary>
        public enum ECaldafenGameCheckerForSteamResultCode : int
        {
            k_ECaldafenGameCheckerForSteamResultCode_Success = 0,
            k_ECaldafenGameCheckerForSteamResultCode_BlockedIP = 49500,
            k_ECaldafenGameCheckerForSteamResultCode_BadRequest = 400000,
            k_ECaldafenGameCheckerForSteamResultCode_InvalidProvider = 401000,
            /// <summary>
            /// GameRestrict pairs with RestrictInfo and GameServerMaintenance with MaintenanceInfo
            /// in the outcome.
            /// </summary>
            k_ECaldafenGameCheckerForSteamResultCode_GameRestrict = 403201,
            k_ECaldafenGameCheckerForSteamResultCode_GameDataNotFound = 404000,
            k_ECaldafenGameCheckerForSteamResultCode_InvalidGameClientKey = 404001,
            k_ECaldafenGameCheckerForSteamResultCode_GameTermsNotFound = 404200,
            k_ECaldafenGameCheckerForSteamResultCode_NotAgreeTerms = 406401,
            k_ECaldafenGameCheckerForSteamResultCode_ServerErr = 500000,
            k_ECaldafenGameCheckerForSteamResultCode_ServerErrCommunication = 500001,
            k_ECaldafenGameCheckerForSteamResultCode_ServerErrCircuitOpen = 500002,
            k_ECaldafenGameCheckerForSteamResultCode_GameServerMaintenance = 503100,
            k_ECaldafenGameCheckerForSteamResultCode_Max = 2147483647
        }
        /// <summary>
        /// IsSuccessful tests ResultCode only against Success (0), so every other value counts as
        /// failure. That includes ManagedException 254, which the wrapper sets itself, and
        /// UnmanagedException 253.
        /// </summary>
        public enum ECaldafenModuleCommonResultCode : int
        {
            k_ECaldafenModuleCommonResultCode_Success = 0,
            k_ECaldafenModuleCommonResultCode_Fail = 1,
            k_ECaldafenModuleCommonResultCode_InvalidParam = 2,
            k_ECaldafenModuleCommonResultCode_AlreadySetToAnotherMode = 3,
            k_ECaldafenModuleCommonResultCode_NotInitialized = 10,
            k_ECaldafenModuleCommonResultCode_AlreadyInitialized = 11,
            k_ECaldafenModuleCommonResultCode_HttpError = 21,
            k_ECaldafenModuleCommonResultCode_ResponseError = 22,
            k_ECaldafenModuleCommonResultCode_ResponseInvalidCode = 23,
            k_ECaldafenModuleCommonResultCode_ResponseValueIsNull = 24,
            k_ECaldafenModuleCommonResultCode_ResponseInvalidValueFormat = 25,
            k_ECaldafenModuleCommonResultCode_JsonException = 250,
            k_ECaldafenModuleCommonResultCode_PCSDKDllNotFound = 251,
            k_ECaldafenModuleCommonResultCode_NotImplemented = 252,
            k_ECaldafenModuleCommonResultCode_UnmanagedException = 253,
            k_ECaldafenModuleCommonResultCode_ManagedException = 254,
            k_ECaldafenModuleCommonResultCode_UnknownError = 255,
            k_ECaldafenModuleCommonResultCode_Max = 2147483647
        }
    }
}
#endregion
#region Delegates
namespace Caldafen.PCSDK.V3
{
    public static partial class APIModule
    {
        /// <summary>
        /// When the wrapper catches a managed exception the outcome argument is default, so check
        /// the status before reading outcome fields.
        /// </summary>
        public delegate void OnAPIModuleAgreeToGameTermsForSteamCallback(IModuleAPICallbackResult callbackResult, IModuleAgreeToGameTermsForSteamOutcome result);
        public delegate void OnAPIModuleFetchGameTermsForSteamCallback(IModuleAPICallbackResult callbackResult, IModuleFetchGameTermsForSteamOutcome result);
        public delegate void OnAPIModuleGameCheckerForSteamCallback(IModuleAPICallbackResult callbackResult, IModuleGameCheckerForSteamOutcome result);
        /// <summary>
        /// Initialize reports only a status and has no outcome argument.
        /// </summary>
        public delegate void OnAPIModuleInitializeCallback(IModuleAPICallbackResult callbackResult);
    }
}
#endregion
#region Structs
namespace Caldafen.PCSDK.V3
{
    public static partial class APIModule
    {
        /// <summary>
        /// The status handed to callbacks. On the managed failure path the wrapper builds it with
        /// ExternalError 0 and with ErrorMessage equal to the exception message.
        /// </summary>
        public readonly struct IModuleAPICallbackResult
        {
            public IModuleAPIResult Result { get; }
            public string ErrorMessage { get; }
            public int ExternalError { get; }
            public IModuleAPICallbackResult(
                IModuleAPIResult result,
                string errorMessage,
                int externalError)
            {
                Result = result;
                ErrorMessage = errorMessage;
                ExternalError = externalError;
            }
            /// <summary>
            /// Returns a copy whose nested Result carries the new ExceptionMessage; ErrorMessage
            /// and ExternalError are kept, so the two messages can differ afterwards.
            /// </summary>
            public IModuleAPICallbackResult WithManagedExceptionMsg(string exceptionMessage)
            {
                return new IModuleAPICallbackResult(
                    result: Result.WithManagedExceptionMsg(exceptionMessage),
                    errorMessage: ErrorMessage,
                    externalError: ExternalError);
            }}
        /// <summary>
        /// Mutable input for Initialize: each of the four strings is copied into the native param,
        /// and a default instance sends four nulls.
        /// </summary>
        public struct IModuleAPIInitializeParam
        {
            public string Environment { get; set; }
            public string PlatformName { get; set; }
            public string SteamAppId { get; set; }
            public string SteamUserId { get; set; }
        }
        /// <summary>
        /// Synchronous status. MethodCode takes an ECaldafenAPIModuleMethodCode value and ResultCode
        /// usually an ECaldafenModuleCommonResultCode value, both stored as uint.
        /// </summary>
        public readonly struct IModuleAPIResult
        {
            /// <summary>
            /// Set to "APIModule" on the results the wrapper builds for managed exceptions.
            /// </summary>
            public string SDKName {get;}
            public uint MethodCode { get;}
            public uint ResultCode { get;}
            public string ExceptionMessage { get; }
            public IModuleAPIResult(
                string sdkName,
                uint methodCode,
                uint resultCode,
                string exceptionMessage)
            {
                SDKName = sdkName;
                MethodCode = methodCode;
                ResultCode = resultCode;
                ExceptionMessage = exceptionMessage;
            }
            /// <summary>
            /// Compares only against 0, so ResultCode 254 gives false; ExceptionMessage plays no
            /// part.
            /// </summary>
            public bool IsSuccessful { get => ResultCode == (uint)ECaldafenModuleCommonResultCode.k_ECaldafenModuleCommonResultCode_Success; }
            /// <summary>
            /// Keeps SDKName and both codes and replaces only ExceptionMessage; the original
            /// readonly value is unchanged.
            /// </summary>
            public IModuleAPIResult WithManagedExceptionMsg(string exceptionMessage)
            {
                return new IModuleAPIResult(
                    sdkName: SDKName,
                    methodCode: MethodCode,
                    resultCode: ResultCode,
                    exceptionMessage: exceptionMessage
                    );
            }
        }
        public readonly struct IModuleAgreeToGameTermsForSteamOutcome
        {
            /// <summary>
            /// A plain string; nothing here parses it or checks its format.
            /// </summary>
            public string Guid {get; }
            public IModuleAgreeToGameTermsForSteamOutcome(
                string guid)
            {
                Guid = guid;
            }
        }
        /// <summary>
        /// Mutable input for AgreeToGameTermsForSteam, copied into a kind 503 param. It has the
        /// same members as IModuleGameCheckerForSteamParam but is a distinct type.
        /// </summary>
        public struct IModuleAgreeToGameTermsForSteamParam
        {
            public string GameId { get; set; }
            public string SteamSessionToken { get; set; }
        }
        public struct IModuleFetchGameTermsForSteamParam
        {
            public string GameId { get; set; }
            /// <summary>
            /// A public field rather than a property, unlike GameId; left unassigned it is 0, the
            /// Default type.
            /// </summary>
            public ECaldafenFetchGameTermsForSteamAgType AgType;
        }
        /// <summary>
        /// One terms entry; EnforcedDt is a long kept as given, with no unit or conversion applied
        /// here.
        /// </summary>
        public readonly struct IModuleFetchGameTermsForSteamContent
        {
            public string Title {get;}
            public string Text {get;}
            public long EnforcedDt {get;}
            public string AgreeType {get;}
            public IModuleFetchGameTermsForSteamContent(
                string title,
                string text,
                long enforcedDt,
                string agreeType)
            {
                Title = title;
                Text = text;
                EnforcedDt = enforcedDt;
                AgreeType = agreeType;
            }
        }
        /// <summary>
        /// Contents never returns null: a default outcome, like the one sent on the managed
        /// exception path, gives an empty array and a ContentCount of 0.
        /// </summary>
        public readonly struct IModuleFetchGameTermsForSteamOutcome
        {
            readonly IModuleFetchGameTermsForSteamContent[] _contents;
            /// <summary>
            /// Hands out the stored array itself, not a copy, so assigning into it changes what
            /// this outcome reports afterwards.
            /// </summary>
            public IModuleFetchGameTermsForSteamContent[] Contents { get { return _contents ?? Array.Empty<IModuleFetchGameTermsForSteamContent>(); } }
            /// <summary>
            /// Recomputed on each read from Contents, so it follows the null-to-empty rule.
            /// </summary>
            public int ContentCount { get { return Contents.Length; } }
            public IModuleFetchGameTermsForSteamOutcome(
                IModuleFetchGameTermsForSteamContent[] contents)
            {
                _contents = contents;
            }
        }
        /// <summary>
        /// Mutable input copied into a kind 501 param by GameCheckerForSteam.
        /// </summary>
        public struct IModuleGameCheckerForSteamParam
        {
            public string GameId { get; set; }
            public string SteamSessionToken { get; set; }
        }
        /// <summary>
        /// Has the same members as IModuleCaldafenGDSInfo but is a separate type, so the two do not
        /// convert to each other.
        /// </summary>
        public readonly struct IModuleGameCheckerForSteamGdsInfo
        {
            public bool IsDefault {get;}
            public string Nation {get;}
            public string Regulation {get;}
            public string Timezone {get;}
            /// <summary>
            /// A plain int kept as given; no time zone lookup is done here.
            /// </summary>
            public int UtcOffset {get;}
            public string Lang {get;}
            public IModuleGameCheckerForSteamGdsInfo(
                bool isDefault,
                string nation,
                string regulation,
                string timezone,
                int utcOffset,
                string lang)
            {
                IsDefault = isDefault;
                Nation = nation;
                Regulation = regulation;
                Timezone = timezone;
                UtcOffset = utcOffset;
                Lang = lang;
            }
        }
        /// <summary>
        /// StartDt and EndDt are longs kept as given. UseYn stays a string and is not turned into a
        /// bool here.
        /// </summary>
        public readonly struct IModuleGameCheckerForSteamMaintenanceInfo
        {
            public long StartDt {get;}
            public long EndDt {get;}
            public string Type {get;}
            public string UseYn {get;}
            public string Title {get;}
            public string Message {get;}
            public string GameId {get;}
            public IModuleGameCheckerForSteamMaintenanceInfo(
                long startDt,
                long endDt,
                string type,
                string useYn,
                string title,
                string message,
                string gameId)
            {
                StartDt = startDt;
                EndDt = endDt;
                Type = type;
                UseYn = useYn;
                Title = title;
                Message = message;
                GameId = gameId;
            }
        }
        /// <summary>
        /// Fields are stored exactly as passed. The three members ending in Yn are strings, not
        /// bools, and RegDt and BirthDt are longs with no conversion.
        /// </summary>
        public readonly struct IModuleGameCheckerForSteamMember
        {
            public int AccountType {get;}
            public long MemberNo {get;}
            public string Nickname {get;}
            public string CountryCd {get;}
            public long RegDt {get;}
            public string PersonVerifyYn {get;}
            public string EmailVerifyYn {get;}
            public string ParentVerifyYn {get;}
            public string ProviderCd {get;}
            public long BirthDt {get;}
            public IModuleGameCheckerForSteamMember(
                int accountType,
                long memberNo,
                string nickname,
                string countryCd,
                long regDt,
                string personVerifyYn,
                string emailVerifyYn,
                string parentVerifyYn,
                string providerCd,
                long birthDt)
            {
                AccountType = accountType;
                MemberNo = memberNo;
                Nickname = nickname;
                CountryCd = countryCd;
                RegDt = regDt;
                PersonVerifyYn = personVerifyYn;
                EmailVerifyYn = emailVerifyYn;
                ParentVerifyYn = parentVerifyYn;
                ProviderCd = providerCd;
                BirthDt = birthDt;
            }
        }
        /// <summary>
        /// ExpiresIn (long) and ExpireIn (int) are independent values, each set from its own
        /// constructor argument; neither is derived from the other. Nested members are structs, so
        /// copying the outcome copies them, and in a default outcome each is default rather than
        /// null.
        /// </summary>
        public readonly struct IModuleGameCheckerForSteamOutcome
        {
            public string AccessToken {get;}
            public string RefreshToken {get;}
            public long ExpiresIn {get;}
            public int ExpireIn {get;}
            public IModuleGameCheckerForSteamMember Member {get;}
            public IModuleGameCheckerForSteamUser User {get;}
            public IModuleGameCheckerForSteamGdsInfo GdsInfo {get;}
            public IModuleGameCheckerForSteamRestrictInfo RestrictInfo {get;}
            public IModuleGameCheckerForSteamMaintenanceInfo MaintenanceInfo {get;}
            public IModuleGameCheckerForSteamOutcome(string accessToken, string refreshToken, long expiresIn, int expireIn, IModuleGameCheckerForSteamMember member, IModuleGameCheckerForSteamUser user, IModuleGameCheckerForSteamGdsInfo gdsInfo, IModuleGameCheckerForSteamRestrictInfo restrictInfo, IModuleGameCheckerForSteamMaintenanceInfo maintenanceInfo)
            {
                AccessToken = accessToken;
                RefreshToken = refreshToken;
                ExpiresIn = expiresIn;
                ExpireIn = expireIn;
                Member = member;
                User = user;
                GdsInfo = gdsInfo;
                RestrictInfo = restrictInfo;
                MaintenanceInfo = maintenanceInfo;
            }
        }
        /// <summary>
        /// StartDt and EndDt are longs and the reason fields are strings, all kept as given; in a
        /// default outcome every field is default.
        /// </summary>
        public readonly struct IModuleGameCheckerForSteamRestrictInfo
        {
            public long StartDt {get;}
            public long EndDt {get;}
            public string Type {get;}
            public string BlockReasonComment {get;}
            public string BlockReasonCd {get;}
            public string BanTypeLabel {get;}
            public IModuleGameCheckerForSteamRestrictInfo(
                long startDt,
                long endDt,
                string type,
                string blockReasonComment,
                string blockReasonCd,
                string banTypeLabel)
            {
                StartDt = startDt;
                EndDt = endDt;
                Type = type;
                BlockReasonComment = blockReasonComment;
                BlockReasonCd = blockReasonCd;
                BanTypeLabel = banTypeLabel;
            }
        }
        /// <summary>
        /// Two strings, both null in a default outcome.
        /// </summary>
        public readonly struct IModuleGameCheckerForSteamUser
        {
            public string ServiceId {get;}
            public string UserId {get;}
            public IModuleGameCheckerForSteamUser(
                string serviceId,
                string userId)
            {
                ServiceId = serviceId;
                UserId = userId;
            }
        }
        /// <summary>
        /// GetGdsInfo fills this only from a valid native info handle; otherwise the caller sees
        /// default, with IsDefault false, null strings and UtcOffset 0. So IsDefault being false
        /// does not by itself show that any data arrived.
        /// </summary>
        public readonly struct IModuleCaldafenGDSInfo
        {
            public bool IsDefault {get;}
            public string Nation {get;}
            public string Regulation {get;}
            public string Timezone {get;}
            public int UtcOffset {get;}
            public string Lang {get;}
            public IModuleCaldafenGDSInfo(
                bool isDefault,
                string nation,
                string regulation,
                string timezone,
                int utcOffset,
                string lang)
            {
                IsDefault = isDefault;
                Nation = nation;
                Regulation = regulation;
                Timezone = timezone;
                UtcOffset = utcOffset;
                Lang = lang;
            }
        }
    }
}
#endregion
