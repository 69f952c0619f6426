/*
 * Exposes a native PC SDK module to managed code. Plain structs mirror what the native layer takes
 * and returns, and enums name the method codes and the server result codes. Static methods wrap
 * the interop calls: parameter structs are converted with ToNative, APIModuleInteropV1 is called,
 * and native results are turned back with ToExtern. A managed exception is caught in all methods
 * but APIModule_RunCallback and becomes a result tagged "APIModule_NET" with the method's
 * APIModuleMethod number. Async calls hand the native side a static ...NativeImpl function plus a
 * wrapper's CallerIdentifier, so outcomes reach the caller's delegate. Struct getters allocate an
 * unmanaged block, let the native side fill it, copy it to managed form and then free it.
 */
using System;
using System.Linq;
using Caldafen.PCSDK;
using Caldafen.PCSDK.Interop;

namespace Caldafen.PCClient
{
    public static class API
    {
        #region structure members

        /// <summary>
        /// Outcome of a synchronous call. sdk_name and method_code tell which layer and which
        /// APIModuleMethod produced it, and result_code holds a ModuleCommonResultCode value as
        /// UInt32. It is built from native results with ToExtern or, on a managed exception, with
        /// CreateManagedExceptionV1 and the sdk name "APIModule_NET".
        /// </summary>
        public struct ModuleAPIResult
        {
            public string sdk_name;
            public UInt32 method_code;
            public UInt32 result_code;
            public string exception_message;

            public ModuleAPIResult(string sdkName, UInt32 methodCode, UInt32 resultCode, string exceptionMessage)
            {
                this.sdk_name = sdkName;
                this.method_code = methodCode;
                this.result_code = resultCode;
                this.exception_message = exceptionMessage;
            }

            /// <summary>
            /// Success means exactly result_code 0. Any other code makes it false, for example 2
            /// (MODULEAPI_INVALID_PARAM) or 254 (MODULEAPI_MANAGED_EXCEPTION). No other field is
            /// consulted, so exception_message has no effect here.
            /// </summary>
            public bool IsSuccessful() { return this.result_code == (UInt32)ModuleCommonResultCode.MODULEAPI_SUCCESS; }

            public override string ToString()
            {
                // Prints every field. A null exception_message shows as an empty slot, since
                // String.Format formats null arguments as empty text.
                return string.Format("Result[sdk_name={0},method_code={1},result_code={2},exception_message={3}]", sdk_name, method_code, result_code, exception_message);
            }
        };

        /// <summary>
        /// This is the result passed to async callbacks. external_error carries a server-side code,
        /// such as a GameCheckResultCode or CaldafenSigninResultCode value, alongside the module
        /// result.
        /// </summary>
        public struct ModuleAPICallbackResult
        {
            /// <summary>
            /// The module-level outcome. Check result.IsSuccessful() before trusting any data
            /// struct delivered alongside it in the same callback.
            /// </summary>
            public ModuleAPIResult result;
            public string error_message;
            public Int32 external_error;

            public ModuleAPICallbackResult(ModuleAPIResult result, string errorMessage, Int32 externalError)
            {
                this.result = result;
                this.error_message = errorMessage;
                this.external_error = externalError;
            }

            public override string ToString()
            {
                return string.Format("CallbackResult[Result={0},errorMessage={1},externalError={2}]", result, error_message, external_error);
            }
        }

        /// <summary>
        /// Input to APIModule_Initialize. It is copied into APIInitializeParamsNative with ToNative
        /// before the native call, and that native copy is disposed once the call returns.
        /// </summary>
        public struct APIInitializeParams
        {
            public string environment;
            public string platform_name;
            public string steam_app_id;
            public string steam_id;

            public override string ToString()
            {
                return "APIInitializeParams[environment=" + environment + ",platform_name=" + platform_name + ",steam_app_id=" + steam_app_id + ",.steam_id=" + steam_id + "]";
            }
        };

        /// <summary>
        /// Input to APIModule_CaldafenSigninFromSteam, converted with ToNative in the same way.
        /// This struct does no checking of its own, so every field, the session token included,
        /// goes to the native side as given.
        /// </summary>
        public struct CaldafenSigninFromSteamParams
        {
            public string game_id;
            public string game_no;
            public string steam_session_token;
            public string steam_app_id;
            public string steam_id;

            public override string ToString()
            {
                return "CaldafenSigninFromSteamParams[game_id=" + game_id + ",game_no=" + game_no + ",steam_session_token=" + steam_session_token + ",steam_app_id=" + steam_app_id + ",steam_id=" + steam_id + "]";
            }
        };

        /// <summary>
        /// Input to APIModule_SetWebTokenFromVulcanus, the only synchronous call here that converts
        /// a parameter struct with ToNative. expire_in is a plain int, unlike the Int64 expiry
        /// fields of CaldafenSigninInfo.
        /// </summary>
        public struct SetWebTokenFromVulcanusParams
        {
            public string web_token;
            public string refresh_token;
            public int expire_in;

            public override string ToString() { return String.Format("SetWebTokenFromVulcanusParams[web_token={0},refresh_token={1},expire_in={2}]", web_token, refresh_token, expire_in); }
        };

        /// <summary>
        /// Filled by APIModule_GetGdsInfo from CaldafenGDSInfoNative via ToExtern. If that call
        /// throws before the copy, the caller keeps the default value: is_default false, utc_offset
        /// 0 and null strings.
        /// </summary>
        public struct CaldafenGDSInfo
        {
            public bool is_default;
            public string nation;
            public string regulation;
            public string timezone;
            public int utc_offset;
            public string lang;

            public override string ToString()
            {
                return String.Format("CaldafenGDSInfo[is_default={0},nation={1},regulation={2},timezone={3},utc_offset={4},lang={5}]", is_default, nation, regulation, timezone, utc_offset, lang);
            }
        }

        /// <summary>
        /// Nested in CaldafenSigninInfo.member, so it is filled in the same ToExtern conversion as
        /// the sign-in data. Because it is a struct, a default sign-in info still carries a member
        /// with zero numbers and null strings rather than a null member.
        /// </summary>
        public struct CaldafenMemberInfo
        {
            public Int64 account_type;
            public Int64 member_no;
            public string nickname;
            public string profile_img_url;
            public string country_cd;
            public string language_cd;
            public string timezone;
            public Int64 utc_offset;
            public Int64 reg_dt;
            public string person_verify_yn;
            public string email_verify_yn;
            public string login_country_cd;
            public string provider_cd;
            public string email;
            public string provider_user_id;
            public string parent_verify_yn;
            public Int64 birth_dt;
            public Int64 age;
            public string pwd_campaign_yn;

            public override string ToString()
            {
                // The text is built from four concatenated pieces in field order. When a field is
                // added or removed, the placeholders in each Format call must stay matched to that
                // call's own argument list.
                return String.Format("CaldafenMemberInfo[account_type={0},member_no={1},nickname={2},profile_img_url={3},country_cd={4},", account_type, member_no, nickname, profile_img_url, country_cd) +
                       String.Format("language_cd={0},timezone={1},utc_offset={2},reg_dt={3},person_verify_yn={4},email_verify_yn={5},", language_cd, timezone, utc_offset, reg_dt, person_verify_yn, email_verify_yn) +
                       "login_country_cd=" + login_country_cd + ",provider_cd=" + provider_cd + ",email=" + email + ",provider_user_id=" + provider_user_id + ",parent_verify_yn=" + parent_verify_yn + "," +
                       String.Format("birth_dt={0},age={1},pwd_campaign_yn={2}]", birth_dt, age, pwd_campaign_yn);
            }
        };

        public struct CaldafenUserInfo
        {
            public string service_id;
            public string user_id;
            public override string ToString() { return "CaldafenUserInfo[service_id=" + service_id + ",user_id=" + user_id + "]"; }
        }

        /// <summary>
        /// What APIModule_GetSigninInfo returns and what OnCaldafenSigninFinished delivers.
        /// expires_in and expire_in are separate fields that are copied independently; neither is
        /// derived from the other here.
        /// </summary>
        public struct CaldafenSigninInfo
        {
            public string access_token;
            public string refresh_token;
            public Int64 expires_in;
            public Int64 expire_in;
            public Int64 expire_time;
            public string transaction_id;
            /// <summary>
            /// member and user are value types, so they are never null, even in the empty
            /// CaldafenSigninInfo passed on a managed failure.
            /// </summary>
            public CaldafenMemberInfo member;
            public CaldafenUserInfo user;
            public string withdraw_request_yn;
            public Int64 withdraw_request_dt;
            public Int64 withdraw_predict_dt;
            public string withdraw_state;
            public string authorization_code;
            public bool wic_signup_yn;
            public Int32 wic_signup_code;

            public override string ToString()
            {
                return String.Format("CaldafenSigninInfo[access_token={0},refresh_token={1},expires_in={2},expire_in={3},expire_time={4},transaction_id={5},", access_token, refresh_token, expires_in, expire_in, expire_time, transaction_id) +
                       String.Format("member={0},user={1},withdraw_request_yn={2},withdraw_request_dt={3},withdraw_predict_dt={4},", member, user, withdraw_request_yn, withdraw_request_dt, withdraw_predict_dt) +
                       String.Format("withdraw_state={0},authorization_code={1}],wic_signup_yn={2},wic_signup_code={3}", withdraw_state, authorization_code, wic_signup_yn, wic_signup_code);
            }
        }

        /// <summary>
        /// Sent inside GameCheckerParams.device_info, so it is converted as part of
        /// GameCheckerParamsNative.
        /// </summary>
        public struct DeviceInfoParams
        {
            public string device_key;
            public override string ToString() { return "DeviceInfoParams[device_key=" + device_key + "]"; }
        }

        /// <summary>
        /// Input to APIModule_GameCheckerAsync. It is converted with ToNative and its native copy
        /// is disposed after the native call returns, following the same pattern as the sign-in
        /// call.
        /// </summary>
        public struct GameCheckerParams
        {
            public DeviceInfoParams device_info;
            public string game_id;
            public string build_id;

            public override string ToString()
            {
                return String.Format("GameCheckerParams[device_info={0},game_id={1},build_id={2}]", device_info, game_id, build_id);
            }
        }

        /// <summary>
        /// account_type is a string here, while GameCheckerUserProvider and CaldafenMemberInfo hold
        /// it as a number. Values cannot be compared across these structs without a conversion.
        /// </summary>
        public struct GameCheckerMember
        {
            public Int64 member_no;
            public string account_type;
            public override string ToString() { return String.Format("GameCheckerMember[member_no={0},account_type={1}]", member_no, account_type); }
        };

        public struct GameCheckerUserProvider
        {
            public string provider_cd;
            public string provider_user_id;
            public string provider_type;
            public Int32 account_type;
            public override string ToString() { return String.Format("GameCheckerUserProvider[provider_cd={0},provider_user_id={1},provider_type={2},account_type={3}]", provider_cd, provider_user_id, provider_type, account_type); }
        };

        public struct GameCheckerUser
        {
            public string service_id;
            public string user_id;
            /// <summary>
            /// The only array field in these structs, and it may be null, for example in a default
            /// GameCheckerResult. Code that walks it must check for null first.
            /// </summary>
            public GameCheckerUserProvider[] providers;
            /// <summary>
            /// A null providers array prints as an empty list: service_id "a", user_id "b" and null
            /// providers give GameCheckerUser[service_id=a,user_id=b,providers=[]]. string.Join
            /// calls each provider's ToString.
            /// </summary>
            public override string ToString() { return "GameCheckerUser[service_id=" + service_id + ",user_id=" + user_id + ",providers=[" + string.Join(",", providers ?? new GameCheckerUserProvider[0]) + "]]"; }
        }

        public struct GameCheckerInternalIndieChecker
        {
            public Int32 code;
            public string message;
            public string status;
            public string sale_status;
            public string pre_installation;
            public string release_create_at;
            public override string ToString()
            {
                return String.Format("GameCheckerInternalIndieChecker[code={0},message={1},status={2},sale_status={3},pre_installation={4},release_create_at={5}]", code, message, status, sale_status, pre_installation, release_create_at);
            }
        };

        public struct GameCheckerInternalItem
        {
            public string ban_type_label;
            public string block_status_comment;
            public string block_reason_comment;
            public string block_reason_cd;
            public string block_term;
            public override string ToString() { return "GameCheckerInternalItem[ban_type_label=" + ban_type_label + ",block_status_comment=" + block_status_comment + ",block_reason_comment=" + block_reason_comment + ",block_reason_cd=" + block_reason_cd + ",block_term=" + block_term + "]"; }
        };

        public struct GameCheckerInternalMaintenance
        {
            public string title;
            public string message;
            public string type;
            public string start_dt;
            public string end_dt;
            public override string ToString() { return "GameCheckerInternalMaintenance[title=" + title + ",message=" + message + ",type=" + type + ",start_dt=" + start_dt + ",end_dt=" + end_dt + "]"; }
        };

        /// <summary>
        /// Delivered by OnGameCheckerFinished. On a managed failure it is the default struct:
        /// nested structs hold zeros and nulls and user.providers is null, so read it only after
        /// the callback's result reports success.
        /// </summary>
        public struct GameCheckerResult
        {
            public string link;
            public Int64 withdraw_dt;
            public GameCheckerInternalIndieChecker indie_checker;
            public GameCheckerInternalItem item;
            public GameCheckerInternalMaintenance maintenance;
            public string access_token;
            public string refresh_token;
            public Int64 expires_in;
            /// <summary>
            /// expire_in is Int32 here but Int64 in CaldafenSigninInfo. Copying from this struct
            /// widens implicitly, while copying the other way needs an explicit cast that can
            /// overflow.
            /// </summary>
            public Int32 expire_in;
            public Int64 expire_time;
            public GameCheckerMember member;
            public GameCheckerUser user;
            public string transaction_id;
            public string client_id;
            public bool wic_agree_terms_yn;

            public override string ToString()
            {
                return String.Format("GameCheckerResult[link={0},withdraw_dt={1},indie_checker={2},item={3},maintenance={4},", link, withdraw_dt, indie_checker, item, maintenance) +
                       String.Format("access_token={0},refresh_token={1},expires_in={2},expire_in={3},expire_time={4},member={5},user={6},", access_token, refresh_token, expires_in, expire_in, expire_time, member, user) +
                       String.Format("transaction_id={0},client_id={1},wic_agree_terms_yn={2}]", transaction_id, client_id, wic_agree_terms_yn);
            }
        };

        #endregion

        /// <summary>
        /// Numeric codes the wrappers write into method_code via Convert.ToUInt32; for example,
        /// APIMODULE_GET_VERSION becomes 3 in the result GetVersion returns on an exception. The
        /// values are explicit, so reordering members changes nothing, but changing a number
        /// changes what results report.
        /// </summary>
        public enum APIModuleMethod
        {
            APIMODULE_INITIALIZE = 1,
            APIMODULE_UNINITIALIZE = 2,
            APIMODULE_GET_VERSION = 3,
            APIMODULE_RUN_CALLBACK = 4,
            APIMODULE_SET_LANGUAGE = 5,
            APIMODULE_ONSTOVE_SIGNIN_FROM_LAUNCHER = 6,
            APIMODULE_ONSTOVE_SIGNIN_FROM_STEAM = 7,
            APIMODULE_SET_WEB_TOKEN_FROM_VULCANUS = 8,
            APIMODULE_SET_WEBUI_TARGET_WINDOW = 9,

            /// <summary>
            /// 21 to 24 are the IPC open and close pairs; values 10 to 20 are not assigned.
            /// </summary>
            APIMODULE_OPEN_SERVER_IPC = 21,
            APIMODULE_CLOSE_SERVER_IPC = 22,
            APIMODULE_OPEN_CLIENT_IPC = 23,
            APIMODULE_CLOSE_CLIENT_IPC = 24,

            APIMODULE_GET_SIGNIN_INFO = 25,
            APIMODULE_ONSTOVE_SIGNOUT = 26,
            APIMODULE_GET_GDS_INFO = 27,

            APIMODULE_GET_AUTH_TOKEN = 28,

            /// <summary>
            /// From here on, paired calls use an odd number for SYNC and the next even number for
            /// ASYNC, such as GAME_CHECKER 29 and 30 or SET_BIRTHDAY 47 and 48. Values 31 to 34 are
            /// not assigned.
            /// </summary>
            APIMODULE_GAME_CHECKER_SYNC = 29,
            APIMODULE_GAME_CHECKER_ASYNC = 30,

            APIMODULE_FETCH_CAPTCHA_INFO_SYNC = 35,
            APIMODULE_FETCH_CAPTCHA_INFO_ASYNC = 36,
            APIMODULE_FETCH_EXHIBIT_GAME_DETAIL_SYNC = 37,
            APIMODULE_FETCH_EXHIBIT_GAME_DETAIL_ASYNC = 38,
            APIMODULE_FETCH_GAME_INFO_SYNC = 39,
            APIMODULE_FETCH_GAME_INFO_ASYNC = 40,
            APIMODULE_FETCH_GAME_META_SYNC = 41,
            APIMODULE_FETCH_GAME_META_ASYNC = 42,
            APIMODULE_FETCH_SSO_URL_SYNC = 43,
            APIMODULE_FETCH_SSO_URL_ASYNC = 44,
            APIMODULE_FETCH_STEAM_SIGNUP_STATE_SYNC = 45,
            APIMODULE_FETCH_STEAM_SIGNUP_STATE_ASYNC = 46,
            APIMODULE_SET_BIRTHDAY_SYNC = 47,
            APIMODULE_SET_BIRTHDAY_ASYNC = 48,
            APIMODULE_UNBLOCK_RESTRICT_SYNC = 49,
            APIMODULE_UNBLOCK_RESTRICT_ASYNC = 50,
            APIMODULE_CANCEL_CALDAFEN_TERMS_WITHDRAWAL_SYNC = 51,
            APIMODULE_CANCEL_CALDAFEN_TERMS_WITHDRAWAL_ASYNC = 52,

            /// <summary>
            /// Codes from 65000 up form a separate block after the public calls. None of the
            /// wrappers in this class reports one of them.
            /// </summary>
            APIMODULE_INTERNAL_FUNCTION = 65000,
            APIMODULE_MAIN_LOOP = 65001,
            APIMODULE_SERVER_CONFIG = 65002,
            APIMODULE_GDS_INFORMATION = 65003,
            APIMODULE_PUBLIC_IP = 65004,
            APIMODULE_EVENT_HTTP_RESPONSE = 65005,
            APIMODULE_EVENT_HTTP_ERROR = 65006,
            APIMODULE_EVENT_TEMPLATE = 65007,
            APIMODULE_IPC_INITIALIZE = 65008,
            APIMODULE_IPC_UNINITIALIZE = 65009,
            APIMODULE_TRANSLATE_LANGUAGE_INITIALIZE = 65010,
            APIMODULE_TRANSLATE_LANGUAGE_CONFIG = 65011,
            APIMODULE_TRANSLATE_LANGUAGE = 65012,
            APIMODULE_REFRESH_AUTH_TOKEN = 65013
        };
        /// <summary>
        /// The members have no explicit numbers, so GAME_DOWNLOADABLE is 0 and GAME_EXECUTABLE is
        /// 1. Inserting a member before them would shift those values.
        /// </summary>
        public enum APIModuleIndieCheckerType
        {
            GAME_DOWNLOADABLE,
            GAME_EXECUTABLE
        };

        public enum APIModuleTokenErrorCode
        {
            /// <summary>
            /// These numbers are shared with CaldafenSigninResultCode, for example 40103 for an
            /// expired token.
            /// </summary>
            NO_TOKEN                         = 40100,
            DECRYPT_FAIL                     = 40101,
            INVALID_DATA                     = 40102,
            EXPIRED_TOKEN                    = 40103,
            FORCE_EXPIRED_TOKEN              = 40104,
            NOT_JSON                         = 40106,
            MAINTENANCE                      = 40302,
            
            INTERNAL_ERROR                   = 50000,
        };

        /// <summary>
        /// Server codes for the game check, delivered as Int32 in
        /// ModuleAPICallbackResult.external_error. Members are not in numeric order and some values
        /// repeat other enums: 500 and 4500 match IndieCheckResultCode, and 49500 to 49703 and 9900
        /// match CaldafenSigninResultCode. Casting an unknown raw int yields an unnamed value, so
        /// match by exact value.
        /// </summary>
        public enum GameCheckResultCode
        {
            GAMECHECKRESULT_NONE = 0,
            GAMECHECKRESULT_INDIE_INTERNAL_SERVER_ERROR = 500,
            GAMECHECKRESULT_INDIE_MEMBER_NOT_FOUND = 4500,
            GAMECHECKRESULT_BLOCKED_IP = 49500,
            GAMECHECKRESULT_CAPTCHA_NEEDED_BY_IP = 49700,
            GAMECHECKRESULT_CAPTCHA_INVALID = 49701,
            GAMECHECKRESULT_CAPTCHA_INCORRECT = 49702,
            GAMECHECKRESULT_CAPTCHA_TOKEN_INVALID = 49703,
            GAMECHECKRESULT_BAD_REQUEST = 400000,
            GAMECHECKRESULT_UNAUTHORIZED = 401401,
            GAMECHECKRESULT_INTERNAL_INDIE_GAME_CHECKER = 403300,
            GAMECHECKRESULT_ACCOUNT_LOCKED = 403101,
            GAMECHECKRESULT_ACCOUNT_PROTECTED = 403102,
            GAMECHECKRESULT_CI_RESTRICT = 403103,
            GAMECHECKRESULT_PERMISSIONS_DENIED = 403401,
            GAMECHECKRESULT_BILLING_ABUSE = 403500,
            GAMECHECKRESULT_GAME_DATA_NOT_FOUND = 404000,
            GAMECHECKRESULT_INVALID_GAME_CLIENT_KEY = 404001,
            GAMECHECKRESULT_GAME_TERMS_NOT_FOUND = 404200,
            GAMECHECKRESULT_NOT_FOUND_USER = 404300,
            GAMECHECKRESULT_RESERVATION_PERIOD = 406101,
            GAMECHECKRESULT_UNABLE_CLIENT = 406102,
            GAMECHECKRESULT_UNSERVICEABLE_COUNTRY = 406201,
            GAMECHECKRESULT_UNAVAILABLE_COUNTRY_SERVICE = 406202,
            GAMECHECKRESULT_UNAVAILABLE_COUNTRY_COPYRIGHT = 406203,
            GAMECHECKRESULT_GAME_RESTRICT = 403201,
            GAMECHECKRESULT_OTP_VERIFY = 403202,
            GAMECHECKRESULT_NOT_VERIFIED_BIRTHDAY = 406300,
            GAMECHECKRESULT_AGE_RESTRICTED = 406301,
            GAMECHECKRESULT_NOT_VERIFIED_PERSON = 406302,
            GAMECHECKRESULT_NOT_VERIFIED_PARENT = 406303,
            GAMECHECKRESULT_EMAIL_VERIFY = 406304,
            GAMECHECKRESULT_NOT_AGREE_TERMS = 406400,
            GAMECHECKRESULT_REQUIRED_CANCEL_USE_SERVICE = 406701,
            GAMECHECKRESULT_REQUIRED_RE_TERMS_AGREE = 406702,
            GAMECHECKRESULT_REQUIRED_TERMS_WITHDRAW_CANCEL = 406710,
            GAMECHECKRESULT_INTERNAL_SERVER_ERROR = 500000,
            GAMECHECKRESULT_INTERNAL_SERVER_ERROR_COMMUNICATION = 500001,
            GAMECHECKRESULT_INTERNAL_SERVER_ERROR_CIRCUIT_OPEN = 500002,
            GAMECHECKRESULT_GAME_SERVER_MAINTENANCE = 503100,
            GAMECHECKRESULT_OS_VERSION = 503200,
            GAMECHECKRESULT_NOT_FOUND_JSON = 9900
        }

        public enum GameCheckType
        {
            GAMECHECKTYPE_NONE = 0,
            GAMECHECKTYPE_GUIDE = 1,
            GAMECHECKTYPE_BLOCKED = 2,
            GAMECHECKTYPE_MAINTENANCE = 3,
            GAMECHECKTYPE_INDIE = 4
        };

        /// <summary>
        /// 40103 and 40302 equal APIModuleTokenErrorCode.EXPIRED_TOKEN and MAINTENANCE. Short codes
        /// such as 554 or 920 and the 8000 group are mixed in with five-digit ones, and the list is
        /// unsorted (932 comes before 920), so no range test can classify them.
        /// </summary>
        public enum CaldafenSigninResultCode
        {
            STOVESIGNINRESULT_NONE = 0,
            STOVESIGNINRESULT_EXPIRED_TOKEN = 40103,
            STOVESIGNINRESULT_MAINTENANCE = 40302,
            STOVESIGNINRESULT_INVALID_CLIENT_ID = 41001,
            STOVESIGNINRESULT_INVALID_PROVIDER_CD = 41005,
            STOVESIGNINRESULT_INVALID_PROVIDER_USER = 41006,
            STOVESIGNINRESULT_NEED_THIRD_PARTY_CONSENT = 41007,
            STOVESIGNINRESULT_INVALID_ID_PASSWORD = 43000,
            STOVESIGNINRESULT_LOGIN_WAIT = 43001,
            STOVESIGNINRESULT_CAPTCHA_NEEDED_BY_MULTIPLE_LOGIN_FAILURE = 43002,
            STOVESIGNINRESULT_BLOCKED_USER_2 = 43100,
            STOVESIGNINRESULT_BLOCKED_USER_BY_ADMIN = 43101,
            STOVESIGNINRESULT_BLOCKED_USER_1 = 43102,
            STOVESIGNINRESULT_PROTECTED_ID_BY_DUPLICATE_LOGIN = 43103,
            STOVESIGNINRESULT_ACCOUNT_LOCKED = 43106,
            STOVESIGNINRESULT_DORMANT_ACCOUNT = 44000,
            STOVESIGNINRESULT_REQUESTING_WITHDRAW = 44001,
            STOVESIGNINRESULT_PROCESSING_WITHDRAW = 44002,
            STOVESIGNINRESULT_WAIT_WITHDRAW = 44003,
            STOVESIGNINRESULT_BLOCK_OVERSEAS_LOGIN = 44004,
            STOVESIGNINRESULT_NEED_ALLOWED_PC = 44005,
            STOVESIGNINRESULT_NEED_OTP = 44006,
            STOVESIGNINRESULT_REMOTE_LOGOUT = 44007,
            STOVESIGNINRESULT_ACCOUNT_LINKING = 44008,
            STOVESIGNINRESULT_CHANGE_PASSWORD = 44009,
            STOVESIGNINRESULT_INVALID_REFRESH_TOKEN = 44010,
            STOVESIGNINRESULT_NEED_EMAIL_VERIFICATION = 44011,
            STOVESIGNINRESULT_OTP_FAILURE = 44022,
            STOVESIGNINRESULT_MIGRATION_REQUIRED = 44023,
            STOVESIGNINRESULT_MIGRATION_ALREADY_COMPLETED = 44024,
            STOVESIGNINRESULT_CFPH_NEED_EMAIL_VERIFICATION = 44025,
            STOVESIGNINRESULT_BLOCKED_IP = 49500,
            STOVESIGNINRESULT_CAPTCHA_NEEDED_BY_IP = 49700,
            STOVESIGNINRESULT_CAPTCHA_INVALID = 49701,
            STOVESIGNINRESULT_CAPTCHA_INCORRECT = 49702,
            STOVESIGNINRESULT_CAPTCHA_TOKEN_INVALID = 49703,
            STOVESIGNINRESULT_BLOCKED_COUNTRY = 554,
            STOVESIGNINRESULT_FAILED_LOGIN_AUTHORIZATION = 568,
            STOVESIGNINRESULT_INVALID_CERTIFICATION = 574,
            STOVESIGNINRESULT_NEED_ENHANCEMENT_PASSWORD = 701,
            STOVESIGNINRESULT_NEED_TO_ACCEPT_CALDAFEN_TERMS = 900,
            STOVESIGNINRESULT_INVALID_OTP_NUMBER = 912,
            STOVESIGNINRESULT_NEED_ALLOWED_PC_INVALID_SERIAL = 932,
            STOVESIGNINRESULT_EXPIRE_SIMPLE_USER = 920,
            STOVESIGNINRESULT_REQUIRE_OS_CHECK = 8000,
            STOVESIGNINRESULT_REQUIRE_ID_PASSWORD_CHECK = 8001,
            STOVESIGNINRESULT_FAILED_GET_MEMBER_INFO = 8002,
            STOVESIGNINRESULT_NOT_FOUND_JSON = 9900
        };

        /// <summary>
        /// 500 and 4500 coincide with the indie codes of GameCheckResultCode, and 95000 to 95009
        /// form one consecutive block.
        /// </summary>
        public enum IndieCheckResultCode
        {
            INDIECHECKRESULT_NONE = 0,
            INDIECHECKRESULT_INTERNAL_SERVER_ERROR = 500,
            INDIECHECKRESULT_MEMBER_NOT_FOUND = 4500,
            INDIECHECKRESULT_PRODUCT_NOT_FOUND = 95000,
            INDIECHECKRESULT_NOT_EXIST_OWNERSHIP = 95001,
            INDIECHECKRESULT_RESTRICT_AGE = 95002,
            INDIECHECKRESULT_RESTRICT_RUN = 95003,
            INDIECHECKRESULT_RESTRICT_RATING_RUN = 95004,
            INDIECHECKRESULT_INVALID_EXECUTE_STATUS = 95005,
            INDIECHECKRESULT_INVALID_DOWNLOAD_STATUS = 95006,
            INDIECHECKRESULT_NOT_AVAILABLE_NATION = 95007,
            INDIECHECKRESULT_NOT_COPYRIGHT_NATION = 95008,
            INDIECHECKRESULT_DIS_AGREE_TERMS = 95009
        };

        /// <summary>
        /// BLOCKINFOTYPE_NONE is 0, so a default field of this type reads as NONE.
        /// </summary>
        public enum BlockInfoType
        {
            BLOCKINFOTYPE_NONE = 0,
            BLOCKINFOTYPE_CUSTOMERCENTER = 1,
            BLOCKINFOTYPE_PERSONAL_VERIFICATION = 2,
            BLOCKINFOTYPE_CONFIG = 3,
            BLOCKINFOTYPE_LOGOUT = 4,
            BLOCKINFOTYPE_USR_B_IP = 5
        };

        /// <summary>
        /// As with the neighbouring enums, 0 is NONE, the value a default field takes.
        /// </summary>
        public enum ProductType
        {
            PRODUCTTYPE_NONE = 0,
            PRODUCTTYPE_GAME = 1,
            PRODUCTTYPE_UTILITY = 2,
            PRODUCTTYPE_CONTENT = 3,
            PRODUCTTYPE_COLLECTION = 4
        };

        public enum ProductDetailType
        {
            PRODUCTDETAILTYPE_NONE = 0,
            PRODUCTDETAILTYPE_BASIC = 1,
            PRODUCTDETAILTYPE_DLC = 2,
            PRODUCTDETAILTYPE_SOUND = 3,
            PRODUCTDETAILTYPE_IMAGE = 4,
            PRODUCTDETAILTYPE_VIDEO = 5
        };

        public enum GameTypeCode
        {
            GAMETYPE_NONE = 0,
            GAMETYPE_PC = 1,
            GAMETYPE_MOBILE = 2,
            GAMETYPE_INDIE = 3,
            GAMETYPE_STUDIO = 4
        };

        /// <summary>
        /// 0 is OK and the rest are failures. CHECK_CALLER_ID (70870) is listed after 70899, so the
        /// list is not in numeric order.
        /// </summary>
        public enum CancelCaldafenTermsWithdrawalType
        {
            CANCELSTOVETERMSWITHDRAWALTYPE_OK = 0,
            CANCELSTOVETERMSWITHDRAWALTYPE_BAD_REQUEST = 400,
            CANCELSTOVETERMSWITHDRAWALTYPE_ERROR_OCCURRED = 500,
            CANCELSTOVETERMSWITHDRAWALTYPE_GS_NETWORK_ERROR = 70804,
            CANCELSTOVETERMSWITHDRAWALTYPE_GUID_NETWORK_ERROR = 70805,
            CANCELSTOVETERMSWITHDRAWALTYPE_NOT_FOUND_GAMEINFO = 70806,
            CANCELSTOVETERMSWITHDRAWALTYPE_GUID_SERVER_UNKNOWN_ERROR = 70807,
            CANCELSTOVETERMSWITHDRAWALTYPE_ALREADY_DELETE_TERMS = 70819,
            CANCELSTOVETERMSWITHDRAWALTYPE_ALREADY_WITHDRAW_CALCELLED_USER = 70821,
            CANCELSTOVETERMSWITHDRAWALTYPE_INVALID_PARAMTER = 70899,
            CANCELSTOVETERMSWITHDRAWALTYPE_CHECK_CALLER_ID = 70870
        };

        /// <summary>
        /// Values stored in ModuleAPIResult.result_code, where only 0 counts as success in
        /// IsSuccessful. The gaps 4 to 9, 12 to 20 and 25 to 249 are unassigned, and 250 to 255
        /// form a separate block.
        /// </summary>
        public enum ModuleCommonResultCode
        {
            MODULEAPI_SUCCESS = 0,
            MODULEAPI_FAIL = 1,
            MODULEAPI_INVALID_PARAM = 2,
            MODULEAPI_ALREADY_SET_TO_ANOTHER_MODE = 3,
            MODULEAPI_NOT_INITIALIZED = 10,
            MODULEAPI_ALREADY_INITIALIZED = 11,
            MODULEAPI_HTTP_ERROR = 21,
            MODULEAPI_RESPONSE_ERROR = 22,
            MODULEAPI_RESPONSE_INVALID_CODE = 23,
            MODULEAPI_RESPONSE_VALUE_IS_NULL = 24,
            MODULEAPI_JSON_EXCEPTION = 250,
            MODULEAPI_PCSDK_DLL_NOT_FOUND = 251,
            MODULEAPI_NOT_IMPLEMENTED = 252,
            MODULEAPI_UNMANAGED_EXCEPTION = 253,
            MODULEAPI_MANAGED_EXCEPTION = 254,
            MODULEAPI_UNKNOWN_ERROR = 255
        };

        /// <summary>
        /// Callback shapes for the three async entry points. Each receives the module result first.
        /// In the two-argument forms, the data struct is the default value whenever the call fails
        /// on the managed side.
        /// </summary>
        public delegate void OnAPIInitializeFinished(API.ModuleAPICallbackResult result);
        public delegate void OnCaldafenSigninFinished(API.ModuleAPICallbackResult result, API.CaldafenSigninInfo signinInfo);
        public delegate void OnGameCheckerFinished(API.ModuleAPICallbackResult result, API.GameCheckerResult checkerResult);

        /// <summary>
        /// Starts module initialization and reports the outcome only through onFinished; the method
        /// itself returns nothing.
        /// </summary>
        public static void APIModule_Initialize(API.APIInitializeParams initParam, API.OnAPIInitializeFinished onFinished)
        {
            try
            {
                // The native layout is built before any native call, so an exception during
                // conversion reaches the catch with no native call made.
                var initParamNative = new APIModuleInteropV1.APIInitializeParamsNative().ToNative(initParam);

                if (onFinished != null)
                {
                    // The wrapper holds the managed delegate. Only its CallerIdentifier, cast to
                    // IntPtr, crosses to native code, together with the static
                    // OnAPIInitializeNativeImpl passed as the native callback.
                    var wrapper = new APIModuleInteropV1.OnAPIInitializeFinishedWrapper(onFinished);
                    APIModuleInteropV1.APIModule_Initialize(ref initParamNative, APIModuleInteropV1.OnAPIInitializeNativeImpl, (IntPtr)wrapper.CallerIdentifier);
                }
                else
                {
                    // With no delegate, null and IntPtr.Zero are passed in place of the callback
                    // and identifier.
                    APIModuleInteropV1.APIModule_Initialize(ref initParamNative, null, IntPtr.Zero);
                }

                // Released right after the native call returns, so the native form lives only for
                // the duration of the call.
                initParamNative.Dispose();
            }
            catch (System.Exception e)
            {
                // A managed exception is reported through the same delegate, synchronously and
                // before this method returns. Without a delegate it is swallowed and the caller
                // sees nothing.
                if (onFinished != null)
                {
                    onFinished(APIModuleUtil.CreateManagedCallbackResultV1(
                    "APIModule_NET",
                    Convert.ToUInt32(APIModuleMethod.APIMODULE_INITIALIZE),
                    e));
                }
            }
        }

        /// <summary>
        /// Tears down the native module and returns its result; a managed exception becomes a
        /// result with method_code 2.
        /// </summary>
        public static API.ModuleAPIResult APIModule_UnInitialize()
        {

            try
            {
                var result = APIModuleInteropV1.APIModule_UnInitialize().ToExtern();
                // Runs only after the native teardown has returned without throwing. If the native
                // call throws, the shared callbackContainer keeps its entries.
                PCSDK.APIModuleCommon.ICallbackObject.callbackContainer.Clear();
                return result;
            }
            catch (System.Exception e)
            {
                return APIModuleUtil.CreateManagedExceptionV1(
                    "APIModule_NET",
                    Convert.ToUInt32(APIModuleMethod.APIMODULE_UNINITIALIZE),
                    e);
            }
        }

        /// <summary>
        /// The window handle is passed to native code as is; a managed exception yields method_code
        /// 9.
        /// </summary>
        public static API.ModuleAPIResult APIModule_SetWebUITargetWindow(IntPtr mainWindowHandle)
        {
            try
            {
                var result = APIModuleInteropV1.APIModule_SetWebUITargetWindow(mainWindowHandle);
                return result.ToExtern();
            }
            catch (System.Exception e)
            {
                return APIModuleUtil.CreateManagedExceptionV1(
                    "APIModule_NET",
                    Convert.ToUInt32(APIModuleMethod.APIMODULE_SET_WEBUI_TARGET_WINDOW),
                    e);
            }
        }

        /// <summary>
        /// Unlike the other wrappers, this one does not turn exceptions into a result. Any
        /// exception from the native call propagates to the caller unchanged, and there is no
        /// return value.
        /// </summary>
        public static void APIModule_RunCallback()
        {
            try
            {
                APIModuleInteropV1.APIModule_RunCallback();
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Async sign-in following the same steps as APIModule_Initialize: ToNative, then either
        /// the callback pair or the null pair, then Dispose.
        /// </summary>
        public static void APIModule_CaldafenSigninFromSteam(API.CaldafenSigninFromSteamParams steamParams, API.OnCaldafenSigninFinished onFinished)
        {
            try
            {
                var steamParamsNative = new APIModuleInteropV1.CaldafenSigninFromSteamParamsNative().ToNative(steamParams);

                if (onFinished != null)
                {
                    // The wrapper keeps onFinished; the native call receives its CallerIdentifier
                    // and OnCaldafenSigninNativeImpl.
                    var wrapper = new APIModuleInteropV1.OnCaldafenSigninFinishedWrapper(onFinished);
                    APIModuleInteropV1.APIModule_CaldafenSigninFromSteam(ref steamParamsNative, APIModuleInteropV1.OnCaldafenSigninNativeImpl, (IntPtr)wrapper.CallerIdentifier);
                }
                else
                {
                    APIModuleInteropV1.APIModule_CaldafenSigninFromSteam(ref steamParamsNative, null, IntPtr.Zero);
                }

                steamParamsNative.Dispose();
            }
            catch (System.Exception e)
            {
                if (onFinished != null)
                {
                    // On a managed failure the caller still gets exactly one callback, with an
                    // empty CaldafenSigninInfo, so handlers must check the result before reading
                    // the sign-in fields.
                    onFinished(APIModuleUtil.CreateManagedCallbackResultV1(
                    "APIModule_NET",
                    Convert.ToUInt32(APIModuleMethod.APIMODULE_ONSTOVE_SIGNIN_FROM_STEAM),
                    e), new API.CaldafenSigninInfo());
                }
            }
        }
        
        /// <summary>
        /// Synchronous: the native result is converted with ToExtern before the native parameters
        /// are disposed, then returned. A managed exception yields method_code 8.
        /// </summary>
        public static API.ModuleAPIResult APIModule_SetWebTokenFromVulcanus(API.SetWebTokenFromVulcanusParams vulcanusParams)
        {
            try
            {
                var vulcanusParamsNative = new APIModuleInteropV1.SetWebTokenFromVulcanusParamsNative().ToNative(vulcanusParams);
                var result = APIModuleInteropV1.APIModule_SetWebTokenFromVulcanus(ref vulcanusParamsNative);
                var externResult = result.ToExtern();
                vulcanusParamsNative.Dispose();

                return externResult;
            }
            catch (System.Exception e)
            {
                return APIModuleUtil.CreateManagedExceptionV1(
                    "APIModule_NET",
                    Convert.ToUInt32(APIModuleMethod.APIMODULE_SET_WEB_TOKEN_FROM_VULCANUS),
                    e);
            }
        }

        /// <summary>
        /// Async game check with the same shape as the sign-in call. On a managed failure the
        /// delegate gets a default GameCheckerResult alongside the exception result.
        /// </summary>
        public static void APIModule_GameCheckerAsync(API.GameCheckerParams checkerParam, API.OnGameCheckerFinished onFinished)
        {
            try
            {
                var checkerParamNative = new APIModuleInteropV1.GameCheckerParamsNative().ToNative(checkerParam);

                if (onFinished != null)
                {
                    var wrapper = new APIModuleInteropV1.OnGameCheckerFinishedWrapper(onFinished);
                    APIModuleInteropV1.APIModule_GameCheckerAsync(ref checkerParamNative, APIModuleInteropV1.OnGameCheckerNativeImpl, (IntPtr)wrapper.CallerIdentifier);
                }
                else
                {
                    APIModuleInteropV1.APIModule_GameCheckerAsync(ref checkerParamNative, null, IntPtr.Zero);
                }

                checkerParamNative.Dispose();
            }
            catch (System.Exception e)
            {
                if (onFinished != null)
                {
                    onFinished(APIModuleUtil.CreateManagedCallbackResultV1(
                    "APIModule_NET",
                    Convert.ToUInt32(APIModuleMethod.APIMODULE_GAME_CHECKER_ASYNC),
                    e), new API.GameCheckerResult());
                }
            }
        }

        /// <summary>
        /// The string is handed to the interop call without conversion in this method; a managed
        /// exception yields method_code 5.
        /// </summary>
        public static API.ModuleAPIResult APIModule_SetLanguage(string language)
        {
            try
            {
                var result = APIModuleInteropV1.APIModule_SetLanguage(language);
                return result.ToExtern();
            }
            catch (System.Exception e)
            {
                return APIModuleUtil.CreateManagedExceptionV1(
                    "APIModule_NET",
                    Convert.ToUInt32(APIModuleMethod.APIMODULE_SET_LANGUAGE),
                    e);
            }
        }

        /// <summary>
        /// Unlike GetVersion, the ref argument is not reset first, so authToken keeps the caller's
        /// value unless the helper assigns it.
        /// </summary>
        public static API.ModuleAPIResult APIModule_GetAuthToken(ref string authToken, uint length)
        {
            try
            {
                // The lambda defers the native getter so the helper can call it with a pointer and
                // size of its choosing and get back a converted ModuleAPIResult.
                Func<IntPtr, uint, API.ModuleAPIResult> getter =
                    ((nativePtr, innerSize) => 
                        APIModuleInteropV1.APIModule_GetAuthToken(nativePtr, innerSize).ToExtern()
                        );

                // length is forwarded unchanged, and the helper's result is returned as this
                // method's result.
                return APIModuleUtil.NativePtrToManagedStr(
                    ref authToken,
                    getter,
                    length,
                    true);
            }
            catch (System.Exception e)
            {
                return APIModuleUtil.CreateManagedExceptionV1(
                    "APIModule_NET",
                    Convert.ToUInt32(APIModuleMethod.APIMODULE_GET_AUTH_TOKEN),
                    e);
            }
        }

        /// <summary>
        /// Returns sign-in data through the ref argument. It is reset to the default first, so an
        /// exception raised before the copy leaves the caller with an empty struct rather than the
        /// value passed in.
        /// </summary>
        public static API.ModuleAPIResult APIModule_GetSigninInfo(ref API.CaldafenSigninInfo signinInfo)
        {
            signinInfo = new API.CaldafenSigninInfo();
            try
            {
                // The helper supplies an unmanaged block shaped like CaldafenSigninInfoNative for
                // the native side to fill in.
                IntPtr pNative = APIModuleUtil.ManagedStructToNativePtr<APIModuleInteropV1.CaldafenSigninInfoNative>();
                // The native call fills the block. Its result is kept and returned even when it
                // reports failure, after the block has been read and freed.
                var result = APIModuleInteropV1.APIModule_GetSigninInfo(pNative).ToExtern();
                var signinInfoNative = (APIModuleInteropV1.CaldafenSigninInfoNative)System.Runtime.InteropServices.Marshal.PtrToStructure(pNative, typeof(APIModuleInteropV1.CaldafenSigninInfoNative));
                // Conversion to managed types happens before any freeing, because after
                // APIModule_FreeStruct the native data the block refers to is no longer available
                // to read.
                signinInfo = signinInfoNative.ToExtern();

                // A non-zero deleter marks a struct the native side has filled and owns members
                // of. Only then are its members released through APIModule_FreeStruct; the block
                // itself is always freed with FreeHGlobal, after them.
                if(signinInfoNative.caldafenDeleter != IntPtr.Zero)
                {
                    APIModuleInteropV1.APIModule_FreeStruct(pNative);
                }
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pNative);
               
                return result;
            }
            catch (System.Exception e)
            {
                return APIModuleUtil.CreateManagedExceptionV1(
                    "APIModule_NET",
                    Convert.ToUInt32(APIModuleMethod.APIMODULE_GET_SIGNIN_INFO),
                    e);
            }
        }

        /// <summary>
        /// Same allocate, fill, copy and free sequence as APIModule_GetSigninInfo, for
        /// CaldafenGDSInfoNative. gdsInfo is reset to the default first for the same reason.
        /// </summary>
        public static API.ModuleAPIResult APIModule_GetGdsInfo(ref API.CaldafenGDSInfo gdsInfo)
        {
            gdsInfo = new API.CaldafenGDSInfo();
            try
            {
                IntPtr pNative = APIModuleUtil.ManagedStructToNativePtr<APIModuleInteropV1.CaldafenGDSInfoNative>();
                var result = APIModuleInteropV1.APIModule_GetGdsInfo(pNative).ToExtern();
                var gdsInfoNative = (APIModuleInteropV1.CaldafenGDSInfoNative)System.Runtime.InteropServices.Marshal.PtrToStructure(pNative, typeof(APIModuleInteropV1.CaldafenGDSInfoNative));
                gdsInfo = gdsInfoNative.ToExtern();

                // The same ownership rule as in GetSigninInfo applies: free the native members
                // first, only when a deleter was set, then always the block.
                if (gdsInfoNative.caldafenDeleter != IntPtr.Zero)
                {
                    APIModuleInteropV1.APIModule_FreeStruct(pNative);
                }
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pNative);

                return result;
            }
            catch (System.Exception e)
            {
                return APIModuleUtil.CreateManagedExceptionV1(
                    "APIModule_NET",
                    Convert.ToUInt32(APIModuleMethod.APIMODULE_GET_GDS_INFO),
                    e);
            }
        }

        /// <summary>
        /// version starts as string.Empty, so unless the helper assigns it the caller sees an empty
        /// string rather than the value passed in; a managed exception yields method_code 3.
        /// </summary>
        public static API.ModuleAPIResult APIModule_GetVersion(ref string version, uint length)
        {
            version = string.Empty;

            try
            {
                // Same deferred-getter pattern as APIModule_GetAuthToken, pointed at the native
                // version call.
                Func<IntPtr, uint, API.ModuleAPIResult> getter =
                    ((nativePtr, innerSize) =>
                        APIModuleInteropV1.APIModule_GetVersion(nativePtr, innerSize).ToExtern()
                        );

                return APIModuleUtil.NativePtrToManagedStr(
                    ref version,
                    getter,
                    length,
                    true);
            }
            catch (System.Exception e)
            {
                return APIModuleUtil.CreateManagedExceptionV1(
                    "APIModule_NET",
                    Convert.ToUInt32(APIModuleMethod.APIMODULE_GET_VERSION),
                    e);
            }
        }
    }
}
