/*
 * Binds the native APIModule library for managed callers and turns the native objects it returns
 * into managed values. Extern entry points take and return raw pointers. The nested Raw structs
 * wrap those calls with typed NativeHandle<T> arguments and read UTF-16 strings through Str. The
 * Marshal methods call a handle's getters to build the matching managed object, descending into
 * child handles. The asynchronous entry points take a cdecl function pointer and a userData
 * pointer; when native code calls back, each NativeImpl method reads that userData from the
 * callback result, finds the registered wrapper, marshals the result pointers, invokes the managed
 * callback and then disposes the wrapper.
 */
#pragma warning disable 0169
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Caldafen.PCSDK.Interop
{
	using static Caldafen.PCSDK.V3.APIModule;

	/// <summary>
	/// Static, so it holds no instance state. The only shared state its methods touch is
	/// APIModuleCommon's callback container, which the NativeImpl methods read to match a native
	/// completion to its managed wrapper.
	/// </summary>
	static class APIModuleInteropV2
	{
		/// <summary>
		/// Takes the kind as a plain int and returns a pointer to a new native parameter object.
		/// CreateParamAs is the typed route: it converts the kind enum to int and wraps the
		/// pointer, so a zero return gives a handle whose IsValid is false.
		/// </summary>
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_APIModule_CreateParam(int kind);
		/// <summary>
		/// pInitParam is a native parameter object, such as a handle from CreateParamAs filled
		/// through the IModuleAPIInitializeParamRaw setters. onFinished is marshaled as a raw
		/// function pointer, and that pointer does not keep the delegate alive, so the delegate
		/// must stay reachable until native code calls it. userData returns through the callback
		/// result's GetUserData, which is how OnAPIInitializeNativeImpl finds the wrapper.
		/// </summary>
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Caldafen_APIModule_Initialize(System.IntPtr pInitParam, [MarshalAs(UnmanagedType.FunctionPtr)] OnAPIModuleInitializeCallbackRaw onFinished, System.IntPtr userData);
		/// <summary>
		/// The returned pointer is handed back unwrapped; no NativeHandle type or Marshal method in
		/// this class is applied to it.
		/// </summary>
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_APIModule_UnInitialize();
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Caldafen_APIModule_RunCallback();
		/// <summary>
		/// Has the same request shape as Initialize: a parameter object, a cdecl callback and
		/// userData. Its callback receives two pointers, the common callback result and the checker
		/// outcome, and OnAPIModuleGameCheckerForSteamNativeImpl marshals them separately.
		/// </summary>
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Caldafen_APIModule_GameCheckerForSteam(System.IntPtr pParam, [MarshalAs(UnmanagedType.FunctionPtr)] OnAPIModuleGameCheckerForSteamCallbackRaw onFinished, System.IntPtr userData);

		/// <summary>
		/// The parameter object is filled through IModuleFetchGameTermsForSteamParamRaw, and its
		/// agreement type crosses the boundary as an int. The second pointer in the callback is an
		/// outcome holding a counted list of content entries.
		/// </summary>
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Caldafen_APIModule_FetchGameTermsForSteam(System.IntPtr pParam, [MarshalAs(UnmanagedType.FunctionPtr)] OnAPIModuleFetchGameTermsForSteamCallbackRaw onFinished, System.IntPtr userData);

		/// <summary>
		/// Completes through OnAPIModuleAgreeToGameTermsForSteamNativeImpl. Its outcome pointer
		/// yields only a Guid string.
		/// </summary>
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Caldafen_APIModule_AgreeToGameTermsForSteam(System.IntPtr pParam, [MarshalAs(UnmanagedType.FunctionPtr)] OnAPIModuleAgreeToGameTermsForSteamCallbackRaw onFinished, System.IntPtr userData);

		/// <summary>
		/// CharSet.Unicode with LPWStr passes lang as a null-terminated UTF-16 string. A null lang
		/// is passed as a zero pointer. The returned pointer is handed back unwrapped.
		/// </summary>
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern System.IntPtr Caldafen_APIModule_SetLanguage([MarshalAs(UnmanagedType.LPWStr)] string lang);
		/// <summary>
		/// Writes one pointer into outGdsInfo and returns another. Neither is wrapped here.
		/// Wrapping outGdsInfo in a NativeHandle of the GDS-info Raw type lets the GDS-info
		/// marshaler read it, and that marshaler may destroy the object afterwards.
		/// </summary>
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_APIModule_GetGdsInfo(out System.IntPtr outGdsInfo);
		/// <summary>
		/// The StringBuilder is marshaled as a writable UTF-16 buffer whose size comes from its
		/// capacity. length is passed through unchanged and must not exceed that capacity, or the
		/// native side may write past the buffer.
		/// </summary>
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern System.IntPtr Caldafen_APIModule_GetVersion(StringBuilder outVersion, uint length);
		/// <summary>
		/// Returns the kind as a raw int; IModuleTypeBaseRaw.GetTypeKind casts it to the kind enum.
		/// </summary>
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Caldafen_IModuleTypeBase_GetTypeKind(System.IntPtr self);
		/// <summary>
		/// UnmanagedType.U1 reads the result as a single byte, matching a one-byte native bool
		/// instead of the four-byte BOOL that P/Invoke assumes for bool by default. Both destroying
		/// marshalers consult it before calling Destroy.
		/// </summary>
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool Caldafen_IModuleTypeBase_ShouldDestroy(System.IntPtr self);
		/// <summary>
		/// Once Destroy has run, the marshalers read nothing more from that pointer; each calls it
		/// only after every getter has finished.
		/// </summary>
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Caldafen_IModuleTypeBase_Destroy(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleTypeBase_QueryExt(System.IntPtr self, uint extId);
		/// <summary>
		/// The API-result getters return the SDK name as a UTF-16 pointer and two uint codes.
		/// MarshalAPIResultAndDestroyHandleIfNeed copies all three into the managed result.
		/// </summary>
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleAPIResult_GetSDKName(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern uint Caldafen_IModuleAPIResult_GetMethodCode(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern uint Caldafen_IModuleAPIResult_GetResultCode(System.IntPtr self);
		/// <summary>
		/// Returns a pointer to the nested API result. IModuleAPICallbackResultRaw.GetResult wraps
		/// it so that MarshalCallbackResult can pass it to the destroying marshaler.
		/// </summary>
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleAPICallbackResult_GetResult(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleAPICallbackResult_GetErrorMsg(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Caldafen_IModuleAPICallbackResult_GetExternalError(System.IntPtr self);
		/// <summary>
		/// Hands back the userData pointer given with the asynchronous request. Every NativeImpl
		/// method reads it first and converts it to a CallbackId for the container lookup.
		/// </summary>
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleAPICallbackResult_GetUserData(System.IntPtr self);
		/// <summary>
		/// Each initialize-parameter field has a getter returning a UTF-16 pointer and a setter
		/// taking a managed string marshaled as LPWStr. The wrappers route getters through Str, so
		/// a zero pointer surfaces as null rather than an empty string.
		/// </summary>
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleAPIInitializeParam_GetEnvironment(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void Caldafen_IModuleAPIInitializeParam_SetEnvironment(System.IntPtr self, [MarshalAs(UnmanagedType.LPWStr)] string val);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleAPIInitializeParam_GetPlatformName(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void Caldafen_IModuleAPIInitializeParam_SetPlatformName(System.IntPtr self, [MarshalAs(UnmanagedType.LPWStr)] string val);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleAPIInitializeParam_GetSteamAppId(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void Caldafen_IModuleAPIInitializeParam_SetSteamAppId(System.IntPtr self, [MarshalAs(UnmanagedType.LPWStr)] string val);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleAPIInitializeParam_GetSteamUserId(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void Caldafen_IModuleAPIInitializeParam_SetSteamUserId(System.IntPtr self, [MarshalAs(UnmanagedType.LPWStr)] string val);

		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamParam_GetGameId(System.IntPtr self);

		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void Caldafen_IModuleGameCheckerForSteamParam_SetGameId(System.IntPtr self, [MarshalAs(UnmanagedType.LPWStr)] string val);

		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamParam_GetSteamSessionToken(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void Caldafen_IModuleGameCheckerForSteamParam_SetSteamSessionToken(System.IntPtr self, [MarshalAs(UnmanagedType.LPWStr)] string val);

		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleFetchGameTermsForSteamParam_GetGameId(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void Caldafen_IModuleFetchGameTermsForSteamParam_SetGameId(System.IntPtr self, [MarshalAs(UnmanagedType.LPWStr)] string val);
		/// <summary>
		/// The agreement type is a raw int in both directions. On the setter, CharSet.Unicode has
		/// no string to affect.
		/// </summary>
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Caldafen_IModuleFetchGameTermsForSteamParam_GetAgType(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void Caldafen_IModuleFetchGameTermsForSteamParam_SetAgType(System.IntPtr self, int agType);

		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleAgreeToGameTermsForSteamParam_GetGameId(System.IntPtr self);

		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void Caldafen_IModuleAgreeToGameTermsForSteamParam_SetGameId(System.IntPtr self, [MarshalAs(UnmanagedType.LPWStr)] string val);

		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleAgreeToGameTermsForSteamParam_GetSteamSessionToken(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void Caldafen_IModuleAgreeToGameTermsForSteamParam_SetSteamSessionToken(System.IntPtr self, [MarshalAs(UnmanagedType.LPWStr)] string val);

		/// <summary>
		/// Both GDS-info shapes read IsDefault as a one-byte bool, the same marshaling as
		/// ShouldDestroy.
		/// </summary>
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool Caldafen_IModuleCaldafenGDSInfo_GetIsDefault(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleCaldafenGDSInfo_GetNation(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleCaldafenGDSInfo_GetRegulation(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleCaldafenGDSInfo_GetTimezone(System.IntPtr self);
		/// <summary>
		/// The UTC offset arrives as a signed int, so negative offsets pass through unchanged.
		/// Nothing in this class converts its unit.
		/// </summary>
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Caldafen_IModuleCaldafenGDSInfo_GetUtcOffset(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleCaldafenGDSInfo_GetLang(System.IntPtr self);
		/// <summary>
		/// Member fields mix int, long and string pointers. The long fields are passed on as raw
		/// Int64 values and are never converted to DateTime.
		/// </summary>
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Caldafen_IModuleGameCheckerForSteamMember_GetAccountType(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern long Caldafen_IModuleGameCheckerForSteamMember_GetMemberNo(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamMember_GetNickname(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamMember_GetCountryCd(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern long Caldafen_IModuleGameCheckerForSteamMember_GetRegDt(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamMember_GetPersonVerifyYn(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamMember_GetEmailVerifyYn(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamMember_GetParentVerifyYn(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamMember_GetProviderCd(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern long Caldafen_IModuleGameCheckerForSteamMember_GetBirthDt(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamUser_GetServiceId(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamUser_GetUserId(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static extern bool Caldafen_IModuleGameCheckerForSteamGdsInfo_GetIsDefault(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamGdsInfo_GetNation(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamGdsInfo_GetRegulation(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamGdsInfo_GetTimezone(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Caldafen_IModuleGameCheckerForSteamGdsInfo_GetUtcOffset(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamGdsInfo_GetLang(System.IntPtr self);
		/// <summary>
		/// Restriction times come back as Int64 and the remaining restriction fields as UTF-16
		/// pointers. The IModuleGameCheckerForSteamRestrictInfoRaw accessors wrap them in the same
		/// way.
		/// </summary>
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern long Caldafen_IModuleGameCheckerForSteamRestrictInfo_GetStartDt(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern long Caldafen_IModuleGameCheckerForSteamRestrictInfo_GetEndDt(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamRestrictInfo_GetType(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamRestrictInfo_GetBlockReasonComment(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamRestrictInfo_GetBlockReasonCd(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamRestrictInfo_GetBanTypeLabel(System.IntPtr self);
		/// <summary>
		/// Maintenance info has the same shape: two Int64 times followed by five string pointers.
		/// The game id here is read from the outcome, not from the request parameters.
		/// </summary>
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern long Caldafen_IModuleGameCheckerForSteamMaintenanceInfo_GetStartDt(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern long Caldafen_IModuleGameCheckerForSteamMaintenanceInfo_GetEndDt(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamMaintenanceInfo_GetType(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamMaintenanceInfo_GetUseYn(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamMaintenanceInfo_GetTitle(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamMaintenanceInfo_GetMsg(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamMaintenanceInfo_GetGameId(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamOutcome_GetAccessToken(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamOutcome_GetRefreshToken(System.IntPtr self);
		/// <summary>
		/// There are two separate expiry getters of different widths, a long and an int.
		/// MarshalGameCheckerForSteamResult reads both and passes them to the constructor in that
		/// order.
		/// </summary>
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern long Caldafen_IModuleGameCheckerForSteamOutcome_GetExpiresIn(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Caldafen_IModuleGameCheckerForSteamOutcome_GetExpireIn(System.IntPtr self);
		/// <summary>
		/// The five child getters return pointers to nested objects. Their wrappers give each
		/// pointer its own handle type, and a zero pointer ends up as a default child object.
		/// </summary>
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamOutcome_GetMember(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamOutcome_GetUser(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamOutcome_GetGdsInfo(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamOutcome_GetRestrictInfo(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleGameCheckerForSteamOutcome_GetMaintenanceInfo(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleFetchGameTermsForSteamContent_GetTitle(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleFetchGameTermsForSteamContent_GetText(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern long Caldafen_IModuleFetchGameTermsForSteamContent_GetEnforcedDt(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleFetchGameTermsForSteamContent_GetAgreeType(System.IntPtr self);
		/// <summary>
		/// The count and the indexed getter together describe the terms list.
		/// MarshalFetchGameTermsForSteamResult reads the count once and then fetches indices 0
		/// through count - 1.
		/// </summary>
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern uint Caldafen_IModuleFetchGameTermsForSteamOutcome_GetContentCount(System.IntPtr self);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleFetchGameTermsForSteamOutcome_GetContentAt(System.IntPtr self, uint index);
		[DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
		public static extern System.IntPtr Caldafen_IModuleAgreeToGameTermsForSteamOutcome_GetGuid(System.IntPtr self);

		/// <summary>
		/// Runs when native code completes Initialize. A zero callbackResult pointer returns at
		/// once without a lookup, so a wrapper registered for that request is neither called nor
		/// disposed. Otherwise the userData read from the result becomes a CallbackId, and the
		/// container is searched for an initialize wrapper. If none is found, nothing is marshaled
		/// or called. If one is found, the result is marshaled inside TryCatchExecute, the managed
		/// callback runs when present, and the wrapper is disposed right after.
		/// </summary>
		[APIModuleCommon.MonoPInvokeCallback(typeof(OnAPIModuleInitializeCallbackRaw))]
		internal static void OnAPIInitializeNativeImpl(System.IntPtr callbackResultNativePtr)
		{
			if (callbackResultNativePtr == System.IntPtr.Zero)
				return;

			// Starts as a default result, so the callback still receives an object if the lambda
			// stops before its assignment and control returns here. Passing it by ref also lets
			// TryCatchExecute write to it.
			var callbackResult = new IModuleAPICallbackResult();
			// The handle only types the pointer for GetUserData and MarshalCallbackResult; it owns
			// nothing and frees nothing.
			var cbHandle = new APIModuleInteropV2.NativeHandle<APIModuleInteropV2.IModuleAPICallbackResultRaw>(callbackResultNativePtr);
			var userData = APIModuleInteropV2.IModuleAPICallbackResultRaw.GetUserData(cbHandle);
			// The lookup is typed by the initialize delegate. A null result skips marshaling, the
			// callback and disposal.
			var wrapper = APIModuleCommon.ICallbackObject.callbackContainer.Find<OnAPIModuleInitializeCallback>((APIModuleCommon.CallbackId)userData);
			if (wrapper != null)
			{
				APIModuleCommon.TryCatchExecute(() =>
												{
													callbackResult = APIModuleInteropV2.MarshalCallbackResult(cbHandle);
												}, ref callbackResult);

				// A wrapper whose delegate is null is still disposed, so a request made without a
				// managed callback is cleaned up the same way.
				if (wrapper.ManagedCallback != null) wrapper.ManagedCallback(callbackResult);
				wrapper.Dispose();
			}
		}

		/// <summary>
		/// Typed wrapper for the initialize delegate. It adds only a constructor, so everything
		/// else it does comes from ICallbackWrapper.
		/// </summary>
		internal class OnAPIModuleInitializeCallbackWrapper : APIModuleCommon.ICallbackWrapper<OnAPIModuleInitializeCallback>
		{
			public OnAPIModuleInitializeCallbackWrapper(OnAPIModuleInitializeCallback cb) : base(cb) { }
		}

		/// <summary>
		/// Follows the same flow as OnAPIInitializeNativeImpl, with a second pointer for the
		/// checker outcome. Only callbackResultNativePtr is tested for zero. A zero
		/// gcResultNativePtr still proceeds: MarshalGameCheckerForSteamResult sees an invalid
		/// handle and returns a default outcome, so the callback receives that empty outcome
		/// alongside the common result.
		/// </summary>
		[APIModuleCommon.MonoPInvokeCallback(typeof(OnAPIModuleGameCheckerForSteamCallbackRaw))]
		internal static void OnAPIModuleGameCheckerForSteamNativeImpl(System.IntPtr callbackResultNativePtr, System.IntPtr gcResultNativePtr)
		{
			if (callbackResultNativePtr == System.IntPtr.Zero)
				return;

			var callbackResult = new IModuleAPICallbackResult();
			// This default outcome reaches the callback if the lambda never assigns gcResult, for
			// example when marshaling the common result throws first and control still returns
			// here.
			var gcResult = new IModuleGameCheckerForSteamOutcome();
			var cbHandle = new APIModuleInteropV2.NativeHandle<APIModuleInteropV2.IModuleAPICallbackResultRaw>(callbackResultNativePtr);
			var gcHandle = new APIModuleInteropV2.NativeHandle<APIModuleInteropV2.IModuleGameCheckerForSteamOutcomeRaw>(gcResultNativePtr);
			var userData = APIModuleInteropV2.IModuleAPICallbackResultRaw.GetUserData(cbHandle);
			var wrapper = APIModuleCommon.ICallbackObject.callbackContainer.Find<OnAPIModuleGameCheckerForSteamCallback>((APIModuleCommon.CallbackId)userData);
			if (wrapper != null)
			{
				// Order matters here. The common result is marshaled before the outcome, so if
				// that first step throws, the outcome is never read. Only callbackResult goes by
				// ref; gcResult is assigned through the lambda's closure.
				APIModuleCommon.TryCatchExecute(() =>
				{
					callbackResult = APIModuleInteropV2.MarshalCallbackResult(cbHandle);
					gcResult = APIModuleInteropV2.MarshalGameCheckerForSteamResult(gcHandle);
				}, ref callbackResult);

				if (wrapper.ManagedCallback != null) wrapper.ManagedCallback.Invoke(callbackResult, gcResult);
				wrapper.Dispose();
			}
		}

		/// <summary>
		/// Typed wrapper for the checker delegate, which takes two arguments; it adds only a
		/// constructor.
		/// </summary>
		internal class OnAPIModuleGameCheckerForSteamCallbackWrapper : APIModuleCommon.ICallbackWrapper<OnAPIModuleGameCheckerForSteamCallback>
		{
			public OnAPIModuleGameCheckerForSteamCallbackWrapper(OnAPIModuleGameCheckerForSteamCallback cb) : base(cb) { }
		}

		/// <summary>
		/// Follows the same flow for the terms fetch. The second pointer is marshaled into an
		/// outcome holding an array of content entries, and a zero pointer yields a default
		/// outcome. A zero callbackResult pointer still returns before any lookup.
		/// </summary>
		[APIModuleCommon.MonoPInvokeCallback(typeof(OnAPIModuleFetchGameTermsForSteamCallbackRaw))]
		internal static void OnAPIModuleFetchGameTermsForSteamNativeImpl(System.IntPtr callbackResultNativePtr, System.IntPtr fetchResultNativePtr)
		{
			if (callbackResultNativePtr == System.IntPtr.Zero)
				return;

			var callbackResult = new IModuleAPICallbackResult();
			var fetchResult = new IModuleFetchGameTermsForSteamOutcome();
			var cbHandle = new APIModuleInteropV2.NativeHandle<APIModuleInteropV2.IModuleAPICallbackResultRaw>(callbackResultNativePtr);
			var fetchHandle = new APIModuleInteropV2.NativeHandle<APIModuleInteropV2.IModuleFetchGameTermsForSteamOutcomeRaw>(fetchResultNativePtr);
			var userData = APIModuleInteropV2.IModuleAPICallbackResultRaw.GetUserData(cbHandle);
			var wrapper = APIModuleCommon.ICallbackObject.callbackContainer.Find<OnAPIModuleFetchGameTermsForSteamCallback>((APIModuleCommon.CallbackId)userData);
			if (wrapper != null)
			{
				// Both marshal steps share one TryCatchExecute call, in order, so a failure in the
				// common result leaves fetchResult at its default.
				APIModuleCommon.TryCatchExecute(() =>
				{
					callbackResult = APIModuleInteropV2.MarshalCallbackResult(cbHandle);
					fetchResult = APIModuleInteropV2.MarshalFetchGameTermsForSteamResult(fetchHandle);
				}, ref callbackResult);

				if (wrapper.ManagedCallback != null) wrapper.ManagedCallback.Invoke(callbackResult, fetchResult);
				wrapper.Dispose();
			}
		}

		/// <summary>
		/// Typed wrapper for the terms-fetch delegate; it adds only a constructor.
		/// </summary>
		internal class OnAPIModuleFetchGameTermsForSteamCallbackWrapper : APIModuleCommon.ICallbackWrapper<OnAPIModuleFetchGameTermsForSteamCallback>
		{
			public OnAPIModuleFetchGameTermsForSteamCallbackWrapper(OnAPIModuleFetchGameTermsForSteamCallback cb) : base(cb) { }
		}

		/// <summary>
		/// Follows the same flow for agreeing to terms. The outcome carries only a Guid string,
		/// which is null when the native side gives no text.
		/// </summary>
		[APIModuleCommon.MonoPInvokeCallback(typeof(OnAPIModuleAgreeToGameTermsForSteamCallbackRaw))]
		internal static void OnAPIModuleAgreeToGameTermsForSteamNativeImpl(System.IntPtr callbackResultNativePtr, System.IntPtr agreeResultNativePtr)
		{
			if (callbackResultNativePtr == System.IntPtr.Zero)
				return;

			var callbackResult = new IModuleAPICallbackResult();
			var agreeResult = new IModuleAgreeToGameTermsForSteamOutcome();
			var cbHandle = new APIModuleInteropV2.NativeHandle<APIModuleInteropV2.IModuleAPICallbackResultRaw>(callbackResultNativePtr);
			var agreeHandle = new APIModuleInteropV2.NativeHandle<APIModuleInteropV2.IModuleAgreeToGameTermsForSteamOutcomeRaw>(agreeResultNativePtr);
			var userData = APIModuleInteropV2.IModuleAPICallbackResultRaw.GetUserData(cbHandle);
			var wrapper = APIModuleCommon.ICallbackObject.callbackContainer.Find<OnAPIModuleAgreeToGameTermsForSteamCallback>((APIModuleCommon.CallbackId)userData);
			if (wrapper != null)
			{
				// As in the other handlers, callbackResult is marshaled before agreeResult, and
				// only callbackResult is passed by ref.
				APIModuleCommon.TryCatchExecute(() =>
				{
					callbackResult = APIModuleInteropV2.MarshalCallbackResult(cbHandle);
					agreeResult = APIModuleInteropV2.MarshalAgreeToGameTermsForSteamResult(agreeHandle);
				}, ref callbackResult);

				if (wrapper.ManagedCallback != null) wrapper.ManagedCallback.Invoke(callbackResult, agreeResult);
				wrapper.Dispose();
			}
		}

		/// <summary>
		/// Typed wrapper for the agree delegate; it adds only a constructor.
		/// </summary>
		internal class OnAPIModuleAgreeToGameTermsForSteamCallbackWrapper : APIModuleCommon.ICallbackWrapper<OnAPIModuleAgreeToGameTermsForSteamCallback>
		{
			public OnAPIModuleAgreeToGameTermsForSteamCallbackWrapper(OnAPIModuleAgreeToGameTermsForSteamCallback cb) : base(cb) { }
		}

		/// <summary>
		/// An invalid handle yields a default result and skips both native calls. Otherwise all
		/// three getters run first, and only then is the object asked whether it should be
		/// destroyed, so no field is read after Destroy. The fourth constructor argument is always
		/// an empty string, because no native value feeds it in this method.
		/// </summary>
		internal static IModuleAPIResult MarshalAPIResultAndDestroyHandleIfNeed(NativeHandle<IModuleAPIResultRaw> h)
		{
			if (!h.IsValid)
				return new IModuleAPIResult();

			var ret = new IModuleAPIResult(
				APIModuleInteropV2.IModuleAPIResultRaw.GetSDKName(h),
				APIModuleInteropV2.IModuleAPIResultRaw.GetMethodCode(h),
				APIModuleInteropV2.IModuleAPIResultRaw.GetResultCode(h),
				string.Empty
			);

			// The handle is cast back to a raw IntPtr because the base-type helpers take plain
			// pointers, not typed handles.
			if (APIModuleInteropV2.IModuleTypeBaseRaw.ShouldDestroy((System.IntPtr)h))
				APIModuleInteropV2.IModuleTypeBaseRaw.Destroy((System.IntPtr)h);

			return ret;
		}

		/// <summary>
		/// Builds the managed callback result from the nested API result, the error message and the
		/// external error code. The nested result goes through the destroying marshaler and may be
		/// destroyed there, but h itself is only read: this method never calls ShouldDestroy or
		/// Destroy on it. A zero message pointer gives a null message through Str.
		/// </summary>
		internal static IModuleAPICallbackResult MarshalCallbackResult(NativeHandle<IModuleAPICallbackResultRaw> h)
		{
			if (!h.IsValid)
				return new IModuleAPICallbackResult();

			// Arguments are evaluated left to right, so the nested result is read, and possibly
			// destroyed, before the message and error code are read from the outer object.
			var ret = new IModuleAPICallbackResult(
				APIModuleInteropV2.MarshalAPIResultAndDestroyHandleIfNeed(APIModuleInteropV2.IModuleAPICallbackResultRaw.GetResult(h)),
				APIModuleInteropV2.IModuleAPICallbackResultRaw.GetErrorMsg(h),
				APIModuleInteropV2.IModuleAPICallbackResultRaw.GetExternalError(h)
			);

			return ret;
		}

		/// <summary>
		/// Reads all six fields before checking ShouldDestroy, the same read-then-destroy order as
		/// the API-result marshaler. It is one of the two marshalers in this class that can destroy
		/// their handle; the checker, terms and agree marshalers only read.
		/// </summary>
		internal static IModuleCaldafenGDSInfo MarshalCaldafenGDSInfoAndDestroyHandleIfNeed(NativeHandle<IModuleCaldafenGDSInfoRaw> h)
		{
			if (!h.IsValid)
				return new IModuleCaldafenGDSInfo();

			var ret = new IModuleCaldafenGDSInfo(
				APIModuleInteropV2.IModuleCaldafenGDSInfoRaw.GetIsDefault(h),
				APIModuleInteropV2.IModuleCaldafenGDSInfoRaw.GetNation(h),
				APIModuleInteropV2.IModuleCaldafenGDSInfoRaw.GetRegulation(h),
				APIModuleInteropV2.IModuleCaldafenGDSInfoRaw.GetTimezone(h),
				APIModuleInteropV2.IModuleCaldafenGDSInfoRaw.GetUtcOffset(h),
				APIModuleInteropV2.IModuleCaldafenGDSInfoRaw.GetLang(h)
			);

			if (APIModuleInteropV2.IModuleTypeBaseRaw.ShouldDestroy((System.IntPtr)h))
				APIModuleInteropV2.IModuleTypeBaseRaw.Destroy((System.IntPtr)h);

			return ret;
		}

		/// <summary>
		/// Reads the ten member fields in constructor order. An invalid handle, which is what a
		/// zero pointer from GetMember produces, gives a default member.
		/// </summary>
		internal static IModuleGameCheckerForSteamMember MarshalGameCheckerForSteamMember(NativeHandle<IModuleGameCheckerForSteamMemberRaw> h)
		{
			if (!h.IsValid)
				return new IModuleGameCheckerForSteamMember();

			var ret = new IModuleGameCheckerForSteamMember(
				APIModuleInteropV2.IModuleGameCheckerForSteamMemberRaw.GetAccountType(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamMemberRaw.GetMemberNo(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamMemberRaw.GetNickname(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamMemberRaw.GetCountryCd(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamMemberRaw.GetRegDt(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamMemberRaw.GetPersonVerifyYn(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamMemberRaw.GetEmailVerifyYn(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamMemberRaw.GetParentVerifyYn(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamMemberRaw.GetProviderCd(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamMemberRaw.GetBirthDt(h)
			);

			return ret;
		}

		/// <summary>
		/// Reads two strings. Either can be null when its native pointer is zero, independently of
		/// the other.
		/// </summary>
		internal static IModuleGameCheckerForSteamUser MarshalGameCheckerForSteamUser(NativeHandle<IModuleGameCheckerForSteamUserRaw> h)
		{
			if (!h.IsValid)
				return new IModuleGameCheckerForSteamUser();

			var ret = new IModuleGameCheckerForSteamUser(
				APIModuleInteropV2.IModuleGameCheckerForSteamUserRaw.GetServiceId(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamUserRaw.GetUserId(h)
			);

			return ret;
		}

		/// <summary>
		/// Mirrors the other GDS-info marshaler field for field but never calls ShouldDestroy or
		/// Destroy on its handle.
		/// </summary>
		internal static IModuleGameCheckerForSteamGdsInfo MarshalGameCheckerForSteamGdsInfo(NativeHandle<IModuleGameCheckerForSteamGdsInfoRaw> h)
		{
			if (!h.IsValid)
				return new IModuleGameCheckerForSteamGdsInfo();

			var ret = new IModuleGameCheckerForSteamGdsInfo(
				APIModuleInteropV2.IModuleGameCheckerForSteamGdsInfoRaw.GetIsDefault(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamGdsInfoRaw.GetNation(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamGdsInfoRaw.GetRegulation(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamGdsInfoRaw.GetTimezone(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamGdsInfoRaw.GetUtcOffset(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamGdsInfoRaw.GetLang(h)
			);

			return ret;
		}

		/// <summary>
		/// Reads two Int64 times and four strings. The strings come through Str, so each can be
		/// null on its own.
		/// </summary>
		internal static IModuleGameCheckerForSteamRestrictInfo MarshalGameCheckerForSteamRestrictInfo(NativeHandle<IModuleGameCheckerForSteamRestrictInfoRaw> h)
		{
			if (!h.IsValid)
				return new IModuleGameCheckerForSteamRestrictInfo();

			var ret = new IModuleGameCheckerForSteamRestrictInfo(
				APIModuleInteropV2.IModuleGameCheckerForSteamRestrictInfoRaw.GetStartDt(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamRestrictInfoRaw.GetEndDt(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamRestrictInfoRaw.GetType(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamRestrictInfoRaw.GetBlockReasonComment(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamRestrictInfoRaw.GetBlockReasonCd(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamRestrictInfoRaw.GetBanTypeLabel(h)
			);

			return ret;
		}

		/// <summary>
		/// Reads two Int64 times and five strings in constructor order; each string is null when
		/// native code returns a zero pointer.
		/// </summary>
		internal static IModuleGameCheckerForSteamMaintenanceInfo MarshalGameCheckerForSteamMaintenanceInfo(NativeHandle<IModuleGameCheckerForSteamMaintenanceInfoRaw> h)
		{
			if (!h.IsValid)
				return new IModuleGameCheckerForSteamMaintenanceInfo();

			var ret = new IModuleGameCheckerForSteamMaintenanceInfo(
				APIModuleInteropV2.IModuleGameCheckerForSteamMaintenanceInfoRaw.GetStartDt(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamMaintenanceInfoRaw.GetEndDt(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamMaintenanceInfoRaw.GetType(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamMaintenanceInfoRaw.GetUseYn(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamMaintenanceInfoRaw.GetTitle(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamMaintenanceInfoRaw.GetMsg(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamMaintenanceInfoRaw.GetGameId(h)
			);

			return ret;
		}

		/// <summary>
		/// Builds the whole checker outcome in one constructor call: two token strings, two expiry
		/// numbers, then five child objects, each marshaled from its own typed handle. Each child
		/// marshaler checks IsValid, so a missing child becomes a default object rather than a null
		/// reference. For example, an outcome with no restriction pointer still carries a default
		/// restriction object.
		/// </summary>
		internal static IModuleGameCheckerForSteamOutcome MarshalGameCheckerForSteamResult(NativeHandle<IModuleGameCheckerForSteamOutcomeRaw> h)
		{
			if (!h.IsValid)
				return new IModuleGameCheckerForSteamOutcome();

			var ret = new IModuleGameCheckerForSteamOutcome(
				APIModuleInteropV2.IModuleGameCheckerForSteamOutcomeRaw.GetAccessToken(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamOutcomeRaw.GetRefreshToken(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamOutcomeRaw.GetExpiresIn(h),
				APIModuleInteropV2.IModuleGameCheckerForSteamOutcomeRaw.GetExpireIn(h),
				MarshalGameCheckerForSteamMember(APIModuleInteropV2.IModuleGameCheckerForSteamOutcomeRaw.GetMember(h)),
				MarshalGameCheckerForSteamUser(APIModuleInteropV2.IModuleGameCheckerForSteamOutcomeRaw.GetUser(h)),
				MarshalGameCheckerForSteamGdsInfo(APIModuleInteropV2.IModuleGameCheckerForSteamOutcomeRaw.GetGdsInfo(h)),
				MarshalGameCheckerForSteamRestrictInfo(APIModuleInteropV2.IModuleGameCheckerForSteamOutcomeRaw.GetRestrictInfo(h)),
				MarshalGameCheckerForSteamMaintenanceInfo(APIModuleInteropV2.IModuleGameCheckerForSteamOutcomeRaw.GetMaintenanceInfo(h))
			);

			return ret;
		}

		/// <summary>
		/// Reads title, text, enforcement time and agreement type. Only the time is numeric; the
		/// others are strings that may be null.
		/// </summary>
		internal static IModuleFetchGameTermsForSteamContent MarshalFetchGameTermsForSteamContent(NativeHandle<IModuleFetchGameTermsForSteamContentRaw> h)
		{
			if (!h.IsValid)
				return new IModuleFetchGameTermsForSteamContent();

			var ret = new IModuleFetchGameTermsForSteamContent(
				APIModuleInteropV2.IModuleFetchGameTermsForSteamContentRaw.GetTitle(h),
				APIModuleInteropV2.IModuleFetchGameTermsForSteamContentRaw.GetText(h),
				APIModuleInteropV2.IModuleFetchGameTermsForSteamContentRaw.GetEnforcedDt(h),
				APIModuleInteropV2.IModuleFetchGameTermsForSteamContentRaw.GetAgreeType(h)
			);

			return ret;
		}

		/// <summary>
		/// Turns the native list into a managed array. An invalid handle returns a default outcome
		/// without asking for a count.
		/// </summary>
		internal static IModuleFetchGameTermsForSteamOutcome MarshalFetchGameTermsForSteamResult(NativeHandle<IModuleFetchGameTermsForSteamOutcomeRaw> h)
		{
			if (!h.IsValid)
				return new IModuleFetchGameTermsForSteamOutcome();

			uint contentCount = APIModuleInteropV2.IModuleFetchGameTermsForSteamOutcomeRaw.GetContentCount(h);
			// The array is sized from the native count, so a count of zero gives an empty array
			// rather than null and the loop never runs.
			IModuleFetchGameTermsForSteamContent[] contents = new IModuleFetchGameTermsForSteamContent[contentCount];
			for (uint i = 0; i < contentCount; ++i)
			{
				// Example: with a count of 3, GetContentAt is called with 0, 1 and 2. If index 1
				// returns a zero pointer, contents[1] holds a default entry and the other two
				// slots are filled normally.
				contents[i] = APIModuleInteropV2.MarshalFetchGameTermsForSteamContent(APIModuleInteropV2.IModuleFetchGameTermsForSteamOutcomeRaw.GetContentAt(h, i));
			}

			var ret = new IModuleFetchGameTermsForSteamOutcome(
				contents
			);

			return ret;
		}

		/// <summary>
		/// Reads the single Guid string; an invalid handle gives a default outcome.
		/// </summary>
		internal static IModuleAgreeToGameTermsForSteamOutcome MarshalAgreeToGameTermsForSteamResult(NativeHandle<IModuleAgreeToGameTermsForSteamOutcomeRaw> h)
		{
			if (!h.IsValid)
				return new IModuleAgreeToGameTermsForSteamOutcome();

			var ret = new IModuleAgreeToGameTermsForSteamOutcome(
				APIModuleInteropV2.IModuleAgreeToGameTermsForSteamOutcomeRaw.GetGuid(h)
			);

			return ret;
		}

		/// <summary>
		/// Turns a native UTF-16 pointer into a managed string, reading up to the first null
		/// character. A zero pointer maps to null, so every string accessor in the Raw structs
		/// returns null, not an empty string, when native code gives no text. PtrToStringUni copies
		/// the characters, so the managed string stays valid after the native object is destroyed.
		/// </summary>
		private static string Str(IntPtr p)
		{
			return (p != IntPtr.Zero ? Marshal.PtrToStringUni(p) : default(string));
		}

		/// <summary>
		/// Casts the kind enum to int for the native factory and wraps the returned pointer in a
		/// handle typed by T. Nothing checks that T corresponds to kind, so the caller must pick
		/// the Raw struct that fits the requested kind. A zero pointer gives a handle whose IsValid
		/// is false.
		/// </summary>
		public static NativeHandle<T> CreateParamAs<T>(ECaldafenAPIModuleTypeKind kind) where T : struct
		{
			return new NativeHandle<T>(APIModuleInteropV2.Caldafen_APIModule_CreateParam((int)kind));
		}

		/// <summary>
		/// Typed wrapper around one native pointer. T is never stored or instantiated; it only tags
		/// the handle, so a handle of one Raw type cannot be passed where another is expected
		/// without an explicit cast through IntPtr. Sequential layout with a single pointer field
		/// keeps the struct the size of a pointer.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct NativeHandle<T> where T : struct
		{
			/// <summary>
			/// The only field. Zero means no native object, which both IsValid and Null rely on.
			/// </summary>
			private System.IntPtr Ptr;

			public NativeHandle(System.IntPtr ptr) { Ptr = ptr; }
			public bool IsValid { get { return Ptr != System.IntPtr.Zero; } }
			public static NativeHandle<T> Null { get { return new NativeHandle<T>(System.IntPtr.Zero); } }
			public static explicit operator System.IntPtr(NativeHandle<T> h) { return h.Ptr; }
			/// <summary>
			/// Conversions are explicit in both directions, so every change between a typed handle
			/// and a raw pointer, or between handle types via IntPtr, shows at the call site.
			/// </summary>
			public static explicit operator NativeHandle<T>(System.IntPtr p) { return new NativeHandle<T>(p); }
			/// <summary>
			/// Prints the tag type's name and the pointer in uppercase hex without padding. For
			/// example, an IModuleAPIResultRaw handle at 0x1A2B prints IModuleAPIResultRaw(0x1A2B),
			/// and a null handle prints the tag name followed by (0x0).
			/// </summary>
			public override string ToString() { return string.Format("{0}(0x{1:X})", typeof(T).Name, Ptr.ToInt64()); }
			public override int GetHashCode() { return Ptr.GetHashCode(); }
			/// <summary>
			/// Equality, hashing and both operators compare only the pointer. Two handles are equal
			/// exactly when they wrap the same address, and a boxed handle with a different tag
			/// type fails the type check and is never equal.
			/// </summary>
			public override bool Equals(object obj) { return obj is NativeHandle<T> && Ptr == ((NativeHandle<T>)obj).Ptr; }
			public static bool operator ==(NativeHandle<T> lhs, NativeHandle<T> rhs) { return lhs.Ptr == rhs.Ptr; }
			public static bool operator !=(NativeHandle<T> lhs, NativeHandle<T> rhs) { return lhs.Ptr != rhs.Ptr; }
		}

		/// <summary>
		/// Helpers shared by every native object kind. Unlike the other Raw structs, they take a
		/// plain IntPtr, so callers holding a typed handle cast it explicitly, as the destroying
		/// marshalers do.
		/// </summary>
		public struct IModuleTypeBaseRaw
		{
			/// <summary>
			/// The cast to the enum accepts any int, including values with no named member.
			/// </summary>
			public static ECaldafenAPIModuleTypeKind GetTypeKind(System.IntPtr self)
			{
				return (ECaldafenAPIModuleTypeKind)APIModuleInteropV2.Caldafen_IModuleTypeBase_GetTypeKind(self);
			}

			public static bool ShouldDestroy(System.IntPtr self)
			{
				return APIModuleInteropV2.Caldafen_IModuleTypeBase_ShouldDestroy(self);
			}

			public static void Destroy(System.IntPtr self)
			{
				APIModuleInteropV2.Caldafen_IModuleTypeBase_Destroy(self);
			}

			public static System.IntPtr QueryExt(System.IntPtr self, uint extId)
			{
				return APIModuleInteropV2.Caldafen_IModuleTypeBase_QueryExt(self, extId);
			}
		}
		/// <summary>
		/// Empty struct used both as a handle tag and as a holder for static accessors. Each
		/// accessor unwraps the handle to a raw pointer and calls the matching export; strings pass
		/// through Str.
		/// </summary>
		public struct IModuleAPIResultRaw
		{
			public static String GetSDKName(NativeHandle<IModuleAPIResultRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleAPIResult_GetSDKName((System.IntPtr)self));
			}
			public static UInt32 GetMethodCode(NativeHandle<IModuleAPIResultRaw> self)
			{
				return APIModuleInteropV2.Caldafen_IModuleAPIResult_GetMethodCode((System.IntPtr)self);
			}
			public static UInt32 GetResultCode(NativeHandle<IModuleAPIResultRaw> self)
			{
				return APIModuleInteropV2.Caldafen_IModuleAPIResult_GetResultCode((System.IntPtr)self);
			}
		}
		/// <summary>
		/// GetResult returns a child handle, which MarshalCallbackResult reads and may destroy. The
		/// other three accessors read plain values from the outer object.
		/// </summary>
		public struct IModuleAPICallbackResultRaw
		{
			public static NativeHandle<IModuleAPIResultRaw> GetResult(NativeHandle<IModuleAPICallbackResultRaw> self)
			{
				return new NativeHandle<IModuleAPIResultRaw>(APIModuleInteropV2.Caldafen_IModuleAPICallbackResult_GetResult((System.IntPtr)self));
			}
			public static String GetErrorMsg(NativeHandle<IModuleAPICallbackResultRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleAPICallbackResult_GetErrorMsg((System.IntPtr)self));
			}
			public static Int32 GetExternalError(NativeHandle<IModuleAPICallbackResultRaw> self)
			{
				return APIModuleInteropV2.Caldafen_IModuleAPICallbackResult_GetExternalError((System.IntPtr)self);
			}
			/// <summary>
			/// Returns the pointer unchanged. The NativeImpl methods call this before anything else
			/// so they can find the wrapper.
			/// </summary>
			public static System.IntPtr GetUserData(NativeHandle<IModuleAPICallbackResultRaw> self)
			{
				return APIModuleInteropV2.Caldafen_IModuleAPICallbackResult_GetUserData((System.IntPtr)self);
			}
		}
		/// <summary>
		/// Getters and setters come in pairs for the environment, platform name, Steam app id and
		/// Steam user id. Setters send managed strings as UTF-16, with a null string sent as a zero
		/// pointer; getters return null for a zero pointer.
		/// </summary>
		public struct IModuleAPIInitializeParamRaw
		{
			public static String GetEnvironment(NativeHandle<IModuleAPIInitializeParamRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleAPIInitializeParam_GetEnvironment((System.IntPtr)self));
			}
			public static void SetEnvironment(NativeHandle<IModuleAPIInitializeParamRaw> self, String val)
			{
				APIModuleInteropV2.Caldafen_IModuleAPIInitializeParam_SetEnvironment((System.IntPtr)self, val);
			}
			public static String GetPlatformName(NativeHandle<IModuleAPIInitializeParamRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleAPIInitializeParam_GetPlatformName((System.IntPtr)self));
			}
			public static void SetPlatformName(NativeHandle<IModuleAPIInitializeParamRaw> self, String val)
			{
				APIModuleInteropV2.Caldafen_IModuleAPIInitializeParam_SetPlatformName((System.IntPtr)self, val);
			}
			public static String GetSteamAppId(NativeHandle<IModuleAPIInitializeParamRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleAPIInitializeParam_GetSteamAppId((System.IntPtr)self));
			}
			public static void SetSteamAppId(NativeHandle<IModuleAPIInitializeParamRaw> self, String val)
			{
				APIModuleInteropV2.Caldafen_IModuleAPIInitializeParam_SetSteamAppId((System.IntPtr)self, val);
			}
			public static String GetSteamUserId(NativeHandle<IModuleAPIInitializeParamRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleAPIInitializeParam_GetSteamUserId((System.IntPtr)self));
			}
			public static void SetSteamUserId(NativeHandle<IModuleAPIInitializeParamRaw> self, String val)
			{
				APIModuleInteropV2.Caldafen_IModuleAPIInitializeParam_SetSteamUserId((System.IntPtr)self, val);
			}
		}
		/// <summary>
		/// The game id and session-token pairs fill the checker request's parameter object before
		/// it is passed as pParam.
		/// </summary>
		public struct IModuleGameCheckerForSteamParamRaw
		{
			public static String GetGameId(NativeHandle<IModuleGameCheckerForSteamParamRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamParam_GetGameId((System.IntPtr)self));
			}
			public static void SetGameId(NativeHandle<IModuleGameCheckerForSteamParamRaw> self, String val)
			{
				APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamParam_SetGameId((System.IntPtr)self, val);
			}
			public static String GetSteamSessionToken(NativeHandle<IModuleGameCheckerForSteamParamRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamParam_GetSteamSessionToken((System.IntPtr)self));
			}
			public static void SetSteamSessionToken(NativeHandle<IModuleGameCheckerForSteamParamRaw> self, String val)
			{
				APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamParam_SetSteamSessionToken((System.IntPtr)self, val);
			}
		}
		/// <summary>
		/// GetAgType returns the raw Int32 while SetAgType takes the enum, so a read-back value
		/// must be cast to the enum before comparing it with one.
		/// </summary>
		public struct IModuleFetchGameTermsForSteamParamRaw
		{
			public static String GetGameId(NativeHandle<IModuleFetchGameTermsForSteamParamRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleFetchGameTermsForSteamParam_GetGameId((System.IntPtr)self));
			}
			public static void SetGameId(NativeHandle<IModuleFetchGameTermsForSteamParamRaw> self, String val)
			{
				APIModuleInteropV2.Caldafen_IModuleFetchGameTermsForSteamParam_SetGameId((System.IntPtr)self, val);
			}
			public static Int32 GetAgType(NativeHandle<IModuleFetchGameTermsForSteamParamRaw> self)
			{
				return APIModuleInteropV2.Caldafen_IModuleFetchGameTermsForSteamParam_GetAgType((System.IntPtr)self);
			}
			public static void SetAgType(NativeHandle<IModuleFetchGameTermsForSteamParamRaw> self, ECaldafenFetchGameTermsForSteamAgType agType)
			{
				APIModuleInteropV2.Caldafen_IModuleFetchGameTermsForSteamParam_SetAgType((System.IntPtr)self, (int)agType);
			}
		}
		/// <summary>
		/// Same two field pairs as the checker parameters, but bound to the agree exports, so a
		/// handle of this type must come from a parameter object of the matching kind.
		/// </summary>
		public struct IModuleAgreeToGameTermsForSteamParamRaw
		{
			public static String GetGameId(NativeHandle<IModuleAgreeToGameTermsForSteamParamRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleAgreeToGameTermsForSteamParam_GetGameId((System.IntPtr)self));
			}
			public static void SetGameId(NativeHandle<IModuleAgreeToGameTermsForSteamParamRaw> self, String val)
			{
				APIModuleInteropV2.Caldafen_IModuleAgreeToGameTermsForSteamParam_SetGameId((System.IntPtr)self, val);
			}
			public static String GetSteamSessionToken(NativeHandle<IModuleAgreeToGameTermsForSteamParamRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleAgreeToGameTermsForSteamParam_GetSteamSessionToken((System.IntPtr)self));
			}
			public static void SetSteamSessionToken(NativeHandle<IModuleAgreeToGameTermsForSteamParamRaw> self, String val)
			{
				APIModuleInteropV2.Caldafen_IModuleAgreeToGameTermsForSteamParam_SetSteamSessionToken((System.IntPtr)self, val);
			}
		}
		/// <summary>
		/// Accessors for the GDS info read by the destroying GDS-info marshaler. IsDefault is a
		/// one-byte bool and the UTC offset a signed int.
		/// </summary>
		public struct IModuleCaldafenGDSInfoRaw
		{
			public static Boolean GetIsDefault(NativeHandle<IModuleCaldafenGDSInfoRaw> self)
			{
				return APIModuleInteropV2.Caldafen_IModuleCaldafenGDSInfo_GetIsDefault((System.IntPtr)self);
			}
			public static String GetNation(NativeHandle<IModuleCaldafenGDSInfoRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleCaldafenGDSInfo_GetNation((System.IntPtr)self));
			}
			public static String GetRegulation(NativeHandle<IModuleCaldafenGDSInfoRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleCaldafenGDSInfo_GetRegulation((System.IntPtr)self));
			}
			public static String GetTimezone(NativeHandle<IModuleCaldafenGDSInfoRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleCaldafenGDSInfo_GetTimezone((System.IntPtr)self));
			}
			public static Int32 GetUtcOffset(NativeHandle<IModuleCaldafenGDSInfoRaw> self)
			{
				return APIModuleInteropV2.Caldafen_IModuleCaldafenGDSInfo_GetUtcOffset((System.IntPtr)self);
			}
			public static String GetLang(NativeHandle<IModuleCaldafenGDSInfoRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleCaldafenGDSInfo_GetLang((System.IntPtr)self));
			}
		}
		/// <summary>
		/// Ten accessors for the member record. The Int64 values are returned exactly as native
		/// code gives them.
		/// </summary>
		public struct IModuleGameCheckerForSteamMemberRaw
		{
			public static Int32 GetAccountType(NativeHandle<IModuleGameCheckerForSteamMemberRaw> self)
			{
				return APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamMember_GetAccountType((System.IntPtr)self);
			}
			public static Int64 GetMemberNo(NativeHandle<IModuleGameCheckerForSteamMemberRaw> self)
			{
				return APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamMember_GetMemberNo((System.IntPtr)self);
			}
			public static String GetNickname(NativeHandle<IModuleGameCheckerForSteamMemberRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamMember_GetNickname((System.IntPtr)self));
			}
			public static String GetCountryCd(NativeHandle<IModuleGameCheckerForSteamMemberRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamMember_GetCountryCd((System.IntPtr)self));
			}
			public static Int64 GetRegDt(NativeHandle<IModuleGameCheckerForSteamMemberRaw> self)
			{
				return APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamMember_GetRegDt((System.IntPtr)self);
			}
			public static String GetPersonVerifyYn(NativeHandle<IModuleGameCheckerForSteamMemberRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamMember_GetPersonVerifyYn((System.IntPtr)self));
			}
			public static String GetEmailVerifyYn(NativeHandle<IModuleGameCheckerForSteamMemberRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamMember_GetEmailVerifyYn((System.IntPtr)self));
			}
			public static String GetParentVerifyYn(NativeHandle<IModuleGameCheckerForSteamMemberRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamMember_GetParentVerifyYn((System.IntPtr)self));
			}
			public static String GetProviderCd(NativeHandle<IModuleGameCheckerForSteamMemberRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamMember_GetProviderCd((System.IntPtr)self));
			}
			public static Int64 GetBirthDt(NativeHandle<IModuleGameCheckerForSteamMemberRaw> self)
			{
				return APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamMember_GetBirthDt((System.IntPtr)self);
			}
		}
		/// <summary>
		/// Two string accessors for the checker's user record.
		/// </summary>
		public struct IModuleGameCheckerForSteamUserRaw
		{
			public static String GetServiceId(NativeHandle<IModuleGameCheckerForSteamUserRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamUser_GetServiceId((System.IntPtr)self));
			}
			public static String GetUserId(NativeHandle<IModuleGameCheckerForSteamUserRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamUser_GetUserId((System.IntPtr)self));
			}
		}
		/// <summary>
		/// Same fields as the other GDS-info struct, but bound to the checker-outcome exports, so
		/// the two handle types cannot be swapped.
		/// </summary>
		public struct IModuleGameCheckerForSteamGdsInfoRaw
		{
			public static Boolean GetIsDefault(NativeHandle<IModuleGameCheckerForSteamGdsInfoRaw> self)
			{
				return APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamGdsInfo_GetIsDefault((System.IntPtr)self);
			}
			public static String GetNation(NativeHandle<IModuleGameCheckerForSteamGdsInfoRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamGdsInfo_GetNation((System.IntPtr)self));
			}
			public static String GetRegulation(NativeHandle<IModuleGameCheckerForSteamGdsInfoRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamGdsInfo_GetRegulation((System.IntPtr)self));
			}
			public static String GetTimezone(NativeHandle<IModuleGameCheckerForSteamGdsInfoRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamGdsInfo_GetTimezone((System.IntPtr)self));
			}
			public static Int32 GetUtcOffset(NativeHandle<IModuleGameCheckerForSteamGdsInfoRaw> self)
			{
				return APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamGdsInfo_GetUtcOffset((System.IntPtr)self);
			}
			public static String GetLang(NativeHandle<IModuleGameCheckerForSteamGdsInfoRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamGdsInfo_GetLang((System.IntPtr)self));
			}
		}
		/// <summary>
		/// Accessors for restriction data: two Int64 times and four strings.
		/// </summary>
		public struct IModuleGameCheckerForSteamRestrictInfoRaw
		{
			public static Int64 GetStartDt(NativeHandle<IModuleGameCheckerForSteamRestrictInfoRaw> self)
			{
				return APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamRestrictInfo_GetStartDt((System.IntPtr)self);
			}
			public static Int64 GetEndDt(NativeHandle<IModuleGameCheckerForSteamRestrictInfoRaw> self)
			{
				return APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamRestrictInfo_GetEndDt((System.IntPtr)self);
			}
			/// <summary>
			/// This is static and takes a handle, so it overloads the name object.GetType rather
			/// than replacing it, and it returns the native type text as a string.
			/// </summary>
			public static String GetType(NativeHandle<IModuleGameCheckerForSteamRestrictInfoRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamRestrictInfo_GetType((System.IntPtr)self));
			}
			public static String GetBlockReasonComment(NativeHandle<IModuleGameCheckerForSteamRestrictInfoRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamRestrictInfo_GetBlockReasonComment((System.IntPtr)self));
			}
			public static String GetBlockReasonCd(NativeHandle<IModuleGameCheckerForSteamRestrictInfoRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamRestrictInfo_GetBlockReasonCd((System.IntPtr)self));
			}
			public static String GetBanTypeLabel(NativeHandle<IModuleGameCheckerForSteamRestrictInfoRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamRestrictInfo_GetBanTypeLabel((System.IntPtr)self));
			}
		}
		/// <summary>
		/// Accessors for maintenance data, including its own GetType overload that returns a
		/// string.
		/// </summary>
		public struct IModuleGameCheckerForSteamMaintenanceInfoRaw
		{
			public static Int64 GetStartDt(NativeHandle<IModuleGameCheckerForSteamMaintenanceInfoRaw> self)
			{
				return APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamMaintenanceInfo_GetStartDt((System.IntPtr)self);
			}
			public static Int64 GetEndDt(NativeHandle<IModuleGameCheckerForSteamMaintenanceInfoRaw> self)
			{
				return APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamMaintenanceInfo_GetEndDt((System.IntPtr)self);
			}
			public static String GetType(NativeHandle<IModuleGameCheckerForSteamMaintenanceInfoRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamMaintenanceInfo_GetType((System.IntPtr)self));
			}
			public static String GetUseYn(NativeHandle<IModuleGameCheckerForSteamMaintenanceInfoRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamMaintenanceInfo_GetUseYn((System.IntPtr)self));
			}
			public static String GetTitle(NativeHandle<IModuleGameCheckerForSteamMaintenanceInfoRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamMaintenanceInfo_GetTitle((System.IntPtr)self));
			}
			public static String GetMsg(NativeHandle<IModuleGameCheckerForSteamMaintenanceInfoRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamMaintenanceInfo_GetMsg((System.IntPtr)self));
			}
			public static String GetGameId(NativeHandle<IModuleGameCheckerForSteamMaintenanceInfoRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamMaintenanceInfo_GetGameId((System.IntPtr)self));
			}
		}
		/// <summary>
		/// Five of its accessors return typed child handles instead of values, giving
		/// MarshalGameCheckerForSteamResult the right handle type for each child marshaler.
		/// </summary>
		public struct IModuleGameCheckerForSteamOutcomeRaw
		{
			public static String GetAccessToken(NativeHandle<IModuleGameCheckerForSteamOutcomeRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamOutcome_GetAccessToken((System.IntPtr)self));
			}
			public static String GetRefreshToken(NativeHandle<IModuleGameCheckerForSteamOutcomeRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamOutcome_GetRefreshToken((System.IntPtr)self));
			}
			public static Int64 GetExpiresIn(NativeHandle<IModuleGameCheckerForSteamOutcomeRaw> self)
			{
				return APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamOutcome_GetExpiresIn((System.IntPtr)self);
			}
			public static Int32 GetExpireIn(NativeHandle<IModuleGameCheckerForSteamOutcomeRaw> self)
			{
				return APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamOutcome_GetExpireIn((System.IntPtr)self);
			}
			public static NativeHandle<IModuleGameCheckerForSteamMemberRaw> GetMember(NativeHandle<IModuleGameCheckerForSteamOutcomeRaw> self)
			{
				return new NativeHandle<IModuleGameCheckerForSteamMemberRaw>(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamOutcome_GetMember((System.IntPtr)self));
			}
			public static NativeHandle<IModuleGameCheckerForSteamUserRaw> GetUser(NativeHandle<IModuleGameCheckerForSteamOutcomeRaw> self)
			{
				return new NativeHandle<IModuleGameCheckerForSteamUserRaw>(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamOutcome_GetUser((System.IntPtr)self));
			}
			public static NativeHandle<IModuleGameCheckerForSteamGdsInfoRaw> GetGdsInfo(NativeHandle<IModuleGameCheckerForSteamOutcomeRaw> self)
			{
				return new NativeHandle<IModuleGameCheckerForSteamGdsInfoRaw>(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamOutcome_GetGdsInfo((System.IntPtr)self));
			}
			public static NativeHandle<IModuleGameCheckerForSteamRestrictInfoRaw> GetRestrictInfo(NativeHandle<IModuleGameCheckerForSteamOutcomeRaw> self)
			{
				return new NativeHandle<IModuleGameCheckerForSteamRestrictInfoRaw>(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamOutcome_GetRestrictInfo((System.IntPtr)self));
			}
			public static NativeHandle<IModuleGameCheckerForSteamMaintenanceInfoRaw> GetMaintenanceInfo(NativeHandle<IModuleGameCheckerForSteamOutcomeRaw> self)
			{
				return new NativeHandle<IModuleGameCheckerForSteamMaintenanceInfoRaw>(APIModuleInteropV2.Caldafen_IModuleGameCheckerForSteamOutcome_GetMaintenanceInfo((System.IntPtr)self));
			}
		}
		/// <summary>
		/// Accessors for one terms entry. The enforcement time stays a raw Int64.
		/// </summary>
		public struct IModuleFetchGameTermsForSteamContentRaw
		{
			public static String GetTitle(NativeHandle<IModuleFetchGameTermsForSteamContentRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleFetchGameTermsForSteamContent_GetTitle((System.IntPtr)self));
			}
			public static String GetText(NativeHandle<IModuleFetchGameTermsForSteamContentRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleFetchGameTermsForSteamContent_GetText((System.IntPtr)self));
			}
			public static Int64 GetEnforcedDt(NativeHandle<IModuleFetchGameTermsForSteamContentRaw> self)
			{
				return APIModuleInteropV2.Caldafen_IModuleFetchGameTermsForSteamContent_GetEnforcedDt((System.IntPtr)self);
			}
			public static String GetAgreeType(NativeHandle<IModuleFetchGameTermsForSteamContentRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleFetchGameTermsForSteamContent_GetAgreeType((System.IntPtr)self));
			}
		}
		/// <summary>
		/// GetContentAt passes index through without checking it against GetContentCount;
		/// MarshalFetchGameTermsForSteamResult keeps every index below the count it read.
		/// </summary>
		public struct IModuleFetchGameTermsForSteamOutcomeRaw
		{
			public static UInt32 GetContentCount(NativeHandle<IModuleFetchGameTermsForSteamOutcomeRaw> self)
			{
				return APIModuleInteropV2.Caldafen_IModuleFetchGameTermsForSteamOutcome_GetContentCount((System.IntPtr)self);
			}
			public static NativeHandle<IModuleFetchGameTermsForSteamContentRaw> GetContentAt(NativeHandle<IModuleFetchGameTermsForSteamOutcomeRaw> self, UInt32 index)
			{
				return new NativeHandle<IModuleFetchGameTermsForSteamContentRaw>(APIModuleInteropV2.Caldafen_IModuleFetchGameTermsForSteamOutcome_GetContentAt((System.IntPtr)self, index));
			}
		}
		/// <summary>
		/// Single accessor for the Guid returned by the agree request.
		/// </summary>
		public struct IModuleAgreeToGameTermsForSteamOutcomeRaw
		{
			public static String GetGuid(NativeHandle<IModuleAgreeToGameTermsForSteamOutcomeRaw> self)
			{
				return Str(APIModuleInteropV2.Caldafen_IModuleAgreeToGameTermsForSteamOutcome_GetGuid((System.IntPtr)self));
			}
		}

		/// <summary>
		/// Cdecl delegate types for native completion callbacks. The first argument is always the
		/// common callback result, and any second one carries the request-specific outcome. An
		/// instance passed to native code must stay reachable until it is called, because the
		/// marshaled function pointer does not keep the delegate alive.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void OnAPIModuleInitializeCallbackRaw(System.IntPtr callbackResult);
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void OnAPIModuleGameCheckerForSteamCallbackRaw(System.IntPtr callbackResult, System.IntPtr gcResult);
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void OnAPIModuleFetchGameTermsForSteamCallbackRaw(System.IntPtr callbackResult, System.IntPtr fetchResult);
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void OnAPIModuleAgreeToGameTermsForSteamCallbackRaw(System.IntPtr callbackResult, System.IntPtr agreeResult);

	}
}
