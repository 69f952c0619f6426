/*
 * Declares the managed side of a native library named "APIModule": Cdecl entry points, the
 * function-pointer delegate types native code calls back through, and sequential-layout structs
 * that mirror native data. Outgoing requests fill an IToCpp struct with ToNative, which allocates
 * native strings, pass it by ref to an extern method, and then release those strings with Dispose.
 * The three *NativeImpl methods match the callback delegate types taken by APIModule_Initialize,
 * APIModule_CaldafenSigninFromSteam and APIModule_GameCheckerAsync. When native code calls one, it
 * copies the result structs out of native memory, looks up the registered wrapper by the user_data
 * in the result, converts everything with ToExtern, invokes the managed callback and then disposes
 * the wrapper. Synchronous calls return ModuleAPIResultNative by value.
 */
using System;
using System.Runtime.InteropServices;

using static Caldafen.PCClient.API;

namespace Caldafen.PCSDK.Interop
{
    /// <summary>
    /// Bridge between the managed binding and the native APIModule library. Every struct below is
    /// copied field by field to and from native memory, so its field order, types and packing must
    /// match the native declarations exactly.
    /// </summary>
    internal static class APIModuleInteropV1
    {

        #region APIModule Constant
        /// <summary>
        /// Buffer lengths in characters. BASE_DEFAULT_STR_LEN_32 sizes the inline sdk_name buffer
        /// in ModuleAPIResultNative. Because that struct uses CharSet.Unicode, 32 means 32 UTF-16
        /// units, or 64 bytes, held directly inside the struct.
        /// </summary>
        public const int BASE_DEFAULT_STR_LEN_32    = 32;
        public const int BASE_DEFAULT_STR_LEN_64    = 64;
        public const int BASE_DEFAULT_STR_LEN_128   = 128;
        public const int BASE_DEFAULT_STR_LEN_256   = 256;
        public const int BASE_DEFAULT_STR_LEN_512   = 512;
        public const int BASE_DEFAULT_STR_LEN_1024  = 1024;
        public const int BASE_DEFAULT_STR_LEN_2048  = 2048;
        public const int BASE_DEFAULT_STR_LEN_4096  = 4096;
        #endregion

        #region APIModule Callback & Delegate & Wrapper

        #region OnAPIInitialize Callback
        /// <summary>
        /// Each callback delegate type is marshaled as a Cdecl function pointer, matching the Cdecl
        /// convention of the DllImport declarations below. A convention mismatch would unbalance
        /// the stack on 32-bit x86.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal delegate void OnAPIInitializeNative(IntPtr callbackResultNativePtr);

        /// <summary>
        /// Native code passes two pointers here: the common callback result and the signin data.
        /// OnCaldafenSigninNativeImpl copies both with Marshal.PtrToStructure before it returns.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal delegate void OnCaldafenSigninNative(IntPtr callbackResultNativePtr, IntPtr signinInfoNativePtr);

        /// <summary>
        /// Same shape as the signin callback, but the second pointer is read as a
        /// GameCheckerResultNative by OnGameCheckerNativeImpl.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal delegate void OnGameCheckerNative(IntPtr callbackResultNativePtr, IntPtr checkerInfoNativePtr);

        /// <summary>
        /// Native->Managed 로 넘겨질 Callback(상속받은 Wrapper)
        /// </summary>
        internal class OnAPIInitializeFinishedWrapper : APIModuleCommon.ICallbackWrapper<OnAPIInitializeFinished>
        {
            /// <summary>
            /// Hands the managed callback to the base wrapper. OnAPIInitializeNativeImpl later
            /// reaches it through ManagedCallback on the object that callbackContainer.Find
            /// returns, then disposes that object.
            /// </summary>
            public OnAPIInitializeFinishedWrapper(OnAPIInitializeFinished cb) : base(cb)
            {
            }
        }

        /// <summary>
        /// Native->Managed 로 넘겨질 Callback(상속받은 Wrapper)
        /// </summary>
        internal class OnCaldafenSigninFinishedWrapper : APIModuleCommon.ICallbackWrapper<OnCaldafenSigninFinished>
        {
            /// <summary>
            /// Hands the signin callback to the base wrapper. OnCaldafenSigninNativeImpl invokes it
            /// with the converted result and signin info, then disposes the wrapper.
            /// </summary>
            public OnCaldafenSigninFinishedWrapper(OnCaldafenSigninFinished cb) : base(cb)
            {
            }
        }
        /// <summary>
        /// Native->Managed 로 넘겨질 Callback(상속받은 Wrapper)
        /// </summary>
        internal class OnGameCheckerFinishedWrapper : APIModuleCommon.ICallbackWrapper<OnGameCheckerFinished>
        {
            /// <summary>
            /// Hands the checker callback to the base wrapper. OnGameCheckerNativeImpl invokes it
            /// with the converted result and checker result, then disposes the wrapper.
            /// </summary>
            public OnGameCheckerFinishedWrapper(OnGameCheckerFinished cb) : base(cb)
            {
            }
        }

        /// <summary>
        /// Runs when native code reports that initialization has finished. A zero pointer ends the
        /// call before any lookup, so no wrapper is found, invoked or disposed on that path.
        /// Otherwise user_data, cast to CallbackId, is the key into callbackContainer. If no
        /// wrapper is registered under that key, the result is dropped without further work.
        /// </summary>
        [APIModuleCommon.MonoPInvokeCallback(typeof(OnAPIInitializeNative))]
        internal static void OnAPIInitializeNativeImpl(IntPtr callbackResultNativePtr)
        {
            if (callbackResultNativePtr == IntPtr.Zero)
                return;

            // PtrToStructure copies the native bytes using the layout of
            // ModuleAPICallbackResultNative, including the embedded ModuleAPIResultNative. The
            // error text behind error_message is not read until ToExtern.
            var callbackResultNative = (ModuleAPICallbackResultNative)Marshal.PtrToStructure(callbackResultNativePtr, typeof(ModuleAPICallbackResultNative));
            var wrap = APIModuleCommon.ICallbackObject.callbackContainer.Find<OnAPIInitializeFinished>((APIModuleCommon.CallbackId)callbackResultNative.user_data);
            if (wrap != null)
            {
                // Starts as a default instance so the callback still gets a value if ToExtern
                // throws inside TryCatchExecute. The lambda assigns the same variable that is
                // passed by ref.
                ModuleAPICallbackResult callbackResult = new ModuleAPICallbackResult();
                APIModuleCommon.TryCatchExecute(() =>
                {
                    callbackResult = callbackResultNative.ToExtern();
                }, ref callbackResult);

                // The callback runs before Dispose, so the wrapper is still live while user code
                // executes. If ManagedCallback is null, the null-conditional skips the call, but
                // the wrapper is still disposed.
                wrap.ManagedCallback?.Invoke(callbackResult);
                wrap.Dispose();
            }
        }

        [APIModuleCommon.MonoPInvokeCallback(typeof(OnCaldafenSigninNative))]
        internal static void OnCaldafenSigninNativeImpl(IntPtr callbackResultNativePtr, IntPtr signinInfoNativePtr)
        {
            // Both pointers must be non-zero. If either is zero, nothing is read, and the wrapper
            // is neither looked up nor disposed here.
            if (callbackResultNativePtr == IntPtr.Zero || signinInfoNativePtr == IntPtr.Zero)
                return;

            // Both structs are copied before the lookup, so the signin pointer is read even when
            // no wrapper matches. Because member and user are embedded by value, this one copy
            // also brings in their fields.
            var callbackResultNative    = (ModuleAPICallbackResultNative)Marshal.PtrToStructure(callbackResultNativePtr, typeof(ModuleAPICallbackResultNative));
            var signinInfoNative        = (CaldafenSigninInfoNative)Marshal.PtrToStructure(signinInfoNativePtr, typeof(CaldafenSigninInfoNative));

            var wrap = APIModuleCommon.ICallbackObject.callbackContainer.Find<OnCaldafenSigninFinished>((APIModuleCommon.CallbackId)callbackResultNative.user_data);
            if (wrap != null)
            {
                ModuleAPICallbackResult callbackResult  = new ModuleAPICallbackResult();
                // Default instance that the callback receives if signin conversion does not
                // complete.
                CaldafenSigninInfo         signinInfoResult = new CaldafenSigninInfo();
                APIModuleCommon.TryCatchExecute(() =>
                {
                    // callbackResult is assigned first. If signinInfoNative.ToExtern throws after
                    // that, signinInfoResult stays at the default instance created above.
                    callbackResult = callbackResultNative.ToExtern();
                    signinInfoResult = signinInfoNative.ToExtern();
                }, ref callbackResult);

                // Delivers both converted values in one call, then disposes the wrapper, just as
                // the initialize path does.
                wrap.ManagedCallback?.Invoke(callbackResult, signinInfoResult);
                wrap.Dispose();
            }
        }

        /// <summary>
        /// Mirrors OnCaldafenSigninNativeImpl with a GameCheckerResultNative as the second
        /// argument. A zero in either pointer returns before any read or lookup.
        /// </summary>
        [APIModuleCommon.MonoPInvokeCallback(typeof(OnGameCheckerNative))]
        internal static void OnGameCheckerNativeImpl(IntPtr callbackResultNativePtr, IntPtr checkerResultNativePtr)
        {
            if (callbackResultNativePtr == IntPtr.Zero || checkerResultNativePtr == IntPtr.Zero)
                return;

            var callbackResultNative = (ModuleAPICallbackResultNative)Marshal.PtrToStructure(callbackResultNativePtr, typeof(ModuleAPICallbackResultNative));
            // GameCheckerResultNative embeds indie_checker, item, maintenance, member and user by
            // value, so this single copy pulls all of them. The providers array sits behind a
            // pointer and is only read later, in GameCheckerUserNative.ToExtern.
            var checkerResultNative = (GameCheckerResultNative)Marshal.PtrToStructure(checkerResultNativePtr, typeof(GameCheckerResultNative));

            var wrap = APIModuleCommon.ICallbackObject.callbackContainer.Find<OnGameCheckerFinished>((APIModuleCommon.CallbackId)callbackResultNative.user_data);
            if (wrap != null)
            {
                ModuleAPICallbackResult callbackResult  = new ModuleAPICallbackResult();
                GameCheckerResult       checkerResult   = new GameCheckerResult();
                APIModuleCommon.TryCatchExecute(() =>
                {
                    // Same order as the signin path. If checkerResultNative.ToExtern throws,
                    // checkerResult stays at its default instance and the callback still runs.
                    callbackResult      = callbackResultNative.ToExtern();
                    checkerResult       = checkerResultNative.ToExtern();
                }, ref callbackResult);

                wrap.ManagedCallback?.Invoke(callbackResult, checkerResult);
                wrap.Dispose();
            }
        }
        #endregion
        
        #region OnOpenedIPC Callback
        /// <summary>
        /// The bool is marshaled as I1, a single byte, rather than the default four-byte Win32
        /// BOOL. The native parameter must therefore be one byte wide.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        internal delegate void OnOpenIPCNative(IntPtr callbackResultNativePtr, [MarshalAsAttribute(UnmanagedType.I1)] bool isOpened);

        #endregion

        #endregion

        #region ModuleAPI method

        /// <summary>
        /// Starts initialization and returns without a result. initParam goes by reference, so
        /// native code reads the pointers set by APIInitializeParamsNative.ToNative. Those strings
        /// stay allocated until that struct's Dispose. The marshaler does not keep the delegate
        /// passed as a FunctionPtr alive, so the caller must hold a reference to it until native
        /// code has called it.
        /// </summary>
        [DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
        public static extern void APIModule_Initialize(ref APIInitializeParamsNative initParam, [MarshalAs(UnmanagedType.FunctionPtr)] OnAPIInitializeNative onFinished, IntPtr userData);

        /// <summary>
        /// Synchronous calls like this one return the result struct by value.
        /// ModuleAPIResultNative.ToExtern turns it into the managed result.
        /// </summary>
        [DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
        public static extern ModuleAPIResultNative APIModule_UnInitialize();

        /// <summary>
        /// The window handle crosses as a pointer-sized IntPtr with no conversion.
        /// </summary>
        [DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
        public static extern ModuleAPIResultNative APIModule_SetWebUITargetWindow(IntPtr mainWindowHandle);

        [DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
        public static extern void APIModule_RunCallback();

        [DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
        public static extern void APIModule_FreeStruct(IntPtr ptr);

        /// <summary>
        /// Follows the same pattern as APIModule_Initialize. The request struct comes from
        /// CaldafenSigninFromSteamParamsNative.ToNative, and completion arrives through a delegate
        /// with the OnCaldafenSigninNative signature.
        /// </summary>
        [DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
        public static extern void APIModule_CaldafenSigninFromSteam(ref CaldafenSigninFromSteamParamsNative steamParams, [MarshalAs(UnmanagedType.FunctionPtr)] OnCaldafenSigninNative onFinished, IntPtr userData);

        /// <summary>
        /// Unlike the signin and checker calls, this one returns its result directly and takes no
        /// completion callback.
        /// </summary>
        [DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
        public static extern ModuleAPIResultNative APIModule_SetWebTokenFromVulcanus(ref SetWebTokenFromVulcanusParamsNative vulcanusParams);

        /// <summary>
        /// Asynchronous like APIModule_CaldafenSigninFromSteam. Completion arrives through a
        /// delegate with the OnGameCheckerNative signature, whose second pointer is read as
        /// GameCheckerResultNative.
        /// </summary>
        [DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
        public static extern void APIModule_GameCheckerAsync(ref GameCheckerParamsNative checkerParams, [MarshalAs(UnmanagedType.FunctionPtr)] OnGameCheckerNative onFinished, IntPtr userData);

        /// <summary>
        /// The managed string is marshaled as a null-terminated UTF-16 string that exists only for
        /// the duration of the call.
        /// </summary>
        [DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
        public static extern ModuleAPIResultNative APIModule_SetLanguage([MarshalAs(UnmanagedType.LPWStr)] string lang);

        /// <summary>
        /// The caller supplies both the buffer pointer and its size. The size is marshaled as U4,
        /// which is 32 bits on every platform, unlike the pointer beside it.
        /// </summary>
        [DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
        public static extern ModuleAPIResultNative APIModule_GetAuthToken(IntPtr token, [MarshalAs(UnmanagedType.U4)] uint size);

        /// <summary>
        /// Native code writes through a caller-owned pointer rather than a ref struct, so the
        /// caller allocates the memory and reads it back.
        /// </summary>
        [DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
        public static extern ModuleAPIResultNative APIModule_GetSigninInfo(IntPtr signinInfo);

        [DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
        public static extern ModuleAPIResultNative APIModule_GetGdsInfo(IntPtr gdsInfo);

        /// <summary>
        /// Same buffer-and-size shape as APIModule_GetAuthToken.
        /// </summary>
        [DllImport("APIModule", CallingConvention = CallingConvention.Cdecl)]
        public static extern ModuleAPIResultNative APIModule_GetVersion(IntPtr version, [MarshalAs(UnmanagedType.U4)] uint size);

        #endregion

        #region ModuleAPI Result struct

        /// <summary>
        /// BaseAPI의 Method 리턴 값
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
        internal struct ModuleAPIResultNative : APIModuleCommon.IFromCpp<ModuleAPIResult>
        {
            /// <summary>
            /// sdk_name is stored inline rather than as a pointer, taking 32 UTF-16 units, or 64
            /// bytes. With Pack = 4, method_code sits at 64, result_code at 68 and reserved1 at 72.
            /// The five 8-byte reserved fields bring the total to 112 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = BASE_DEFAULT_STR_LEN_32)]
            public string sdk_name;
            [MarshalAs(UnmanagedType.U4)]
            public uint method_code;
            [MarshalAs(UnmanagedType.U4)]
            public uint result_code;

            /// <summary>
            /// The reserved fields hold no data the managed side uses. They must still be declared
            /// so that the struct's size matches native code, which matters wherever the struct is
            /// embedded.
            /// </summary>
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved1;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved2;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved3;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved4;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved5;

            /// <summary>
            /// Copies sdk_name, method_code and result_code, and always sets exception_message to
            /// an empty string. The marshaler has already turned sdk_name into a managed string, so
            /// there is no pointer to convert here.
            /// </summary>
            public ModuleAPIResult ToExtern()
            {
                return new ModuleAPIResult
                {
                    sdk_name            = sdk_name,
                    method_code         = method_code,
                    result_code         = result_code,
                    exception_message   = string.Empty
                };
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
        internal struct ModuleAPICallbackResultNative : APIModuleCommon.IFromCpp<ModuleAPICallbackResult>
        {
            /// <summary>
            /// result is embedded by value, so its 112 bytes come first. In a 64-bit process,
            /// error_message sits at 112, external_error at 120 and user_data at 124. user_data
            /// lands at 124 rather than 128 because Pack = 4 caps the pointer's alignment at four
            /// bytes.
            /// </summary>
            public ModuleAPIResultNative result;
            /// <summary>
            /// Holds only the address of the error text. ToExtern turns it into a managed string
            /// with NativePtrToManagedStr.
            /// </summary>
            public IntPtr error_message;
            [MarshalAs(UnmanagedType.I4)]
            public int external_error;

            /// <summary>
            /// A pointer-sized value that the *NativeImpl methods cast to CallbackId to find the
            /// waiting wrapper in callbackContainer.
            /// </summary>
            public IntPtr user_data;

            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved1;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved2;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved3;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved4;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved5;

            /// <summary>
            /// Converts the nested result first, then reads the error text. user_data and the
            /// reserved fields are not carried into the managed result.
            /// </summary>
            public ModuleAPICallbackResult ToExtern()
            {
                return new ModuleAPICallbackResult
                {
                    result = result.ToExtern(),
                    error_message = APIModuleUtil.NativePtrToManagedStr(error_message, true),
                    external_error = external_error
                };
            }
        }
        #endregion

        #region ModuleAPI structs to Cpp

        /// <summary>
        /// Every string field is an IntPtr to native memory that ToNative allocates and Dispose
        /// releases. Each ToNative must therefore be paired with one Dispose, after the native call
        /// that reads the struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
        public struct APIInitializeParamsNative : APIModuleCommon.IToCpp<APIInitializeParamsNative, APIInitializeParams>
        {
            public IntPtr environment;
            public IntPtr platform_name;
            public IntPtr steam_app_id;
            public IntPtr steam_id;

            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved1;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved2;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved3;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved4;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved5;

            /// <summary>
            /// ToNative fills this instance and returns a copy of it. Because this is a struct, the
            /// copy and the original hold the same four pointers, so Dispose must run on only one
            /// of them. Calling ToNative twice on the same instance overwrites the earlier pointers
            /// without releasing them.
            /// </summary>
            public APIInitializeParamsNative ToNative(APIInitializeParams externStruct)
            {
                environment     = APIModuleUtil.ManagedStrToNativePtr(externStruct.environment, true);
                platform_name   = APIModuleUtil.ManagedStrToNativePtr(externStruct.platform_name, true);
                steam_app_id    = APIModuleUtil.ManagedStrToNativePtr(externStruct.steam_app_id, true);
                steam_id        = APIModuleUtil.ManagedStrToNativePtr(externStruct.steam_id, true);

                return this;
            }

            /// <summary>
            /// Releases each of the four pointers set by ToNative. The reserved fields own no
            /// allocation and need no cleanup.
            /// </summary>
            public void Dispose()
            {
                APIModuleUtil.FreeNativePtrFromManagedData(environment);
                APIModuleUtil.FreeNativePtrFromManagedData(platform_name);
                APIModuleUtil.FreeNativePtrFromManagedData(steam_app_id);
                APIModuleUtil.FreeNativePtrFromManagedData(steam_id);
            }
        }

        /// <summary>
        /// Uses the same allocate-in-ToNative, free-in-Dispose pairing as
        /// APIInitializeParamsNative, here over five string fields. It is passed by ref to
        /// APIModule_CaldafenSigninFromSteam.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
        public struct CaldafenSigninFromSteamParamsNative : APIModuleCommon.IToCpp<CaldafenSigninFromSteamParamsNative, CaldafenSigninFromSteamParams>
        {
            public IntPtr game_id;

            public IntPtr game_no;
            public IntPtr steam_session_token;
            public IntPtr steam_app_id;
            public IntPtr steam_id;

            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved1;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved2;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved3;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved4;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved5;

            /// <summary>
            /// Allocates one native string per field. The returned copy shares these pointers with
            /// this instance, so only one of the two should be disposed.
            /// </summary>
            public CaldafenSigninFromSteamParamsNative ToNative(CaldafenSigninFromSteamParams externStruct)
            {
                game_id = APIModuleUtil.ManagedStrToNativePtr(externStruct.game_id, true);
                game_no = APIModuleUtil.ManagedStrToNativePtr(externStruct.game_no, true);
                steam_session_token = APIModuleUtil.ManagedStrToNativePtr(externStruct.steam_session_token, true);
                steam_app_id = APIModuleUtil.ManagedStrToNativePtr(externStruct.steam_app_id, true);
                steam_id = APIModuleUtil.ManagedStrToNativePtr(externStruct.steam_id, true);

                return this;
            }

            public void Dispose()
            {
                APIModuleUtil.FreeNativePtrFromManagedData(game_id);
                APIModuleUtil.FreeNativePtrFromManagedData(game_no);
                APIModuleUtil.FreeNativePtrFromManagedData(steam_session_token);
                APIModuleUtil.FreeNativePtrFromManagedData(steam_app_id);
                APIModuleUtil.FreeNativePtrFromManagedData(steam_id);
            }
        }

        /// <summary>
        /// Passed by ref to APIModule_SetWebTokenFromVulcanus. It mixes two allocated strings with
        /// a plain integer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
        public struct SetWebTokenFromVulcanusParamsNative : APIModuleCommon.IToCpp<SetWebTokenFromVulcanusParamsNative, SetWebTokenFromVulcanusParams>
        {
            public IntPtr web_token;
            public IntPtr refresh_token;
            [MarshalAs(UnmanagedType.I4)]
            public int expire_in;

            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved1;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved2;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved3;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved4;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved5;

            public SetWebTokenFromVulcanusParamsNative ToNative(SetWebTokenFromVulcanusParams externStruct)
            {
                web_token = APIModuleUtil.ManagedStrToNativePtr(externStruct.web_token, true);
                refresh_token = APIModuleUtil.ManagedStrToNativePtr(externStruct.refresh_token, true);
                // expire_in is copied as a value and owns no native memory. That is why Dispose
                // releases only web_token and refresh_token.
                expire_in = externStruct.expire_in;

                return this;
            }
            public void Dispose()
            {
                APIModuleUtil.FreeNativePtrFromManagedData(web_token);
                APIModuleUtil.FreeNativePtrFromManagedData(refresh_token);
            }
        }

        /// <summary>
        /// Produced by native code and only read on the managed side. ToExtern copies the flag and
        /// the offset and converts each string pointer into a managed string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
        internal struct CaldafenGDSInfoNative : APIModuleCommon.IFromCpp<CaldafenGDSInfo>
        {
            /// <summary>
            /// caldafenDeleter is never read by ToExtern, but it must stay first because its
            /// pointer-sized slot shifts every later field. The same leading field appears in most
            /// of the structs below.
            /// </summary>
            public IntPtr caldafenDeleter;
            /// <summary>
            /// is_default takes a single byte. In a 64-bit process with Pack = 4 it lies at offset
            /// 8 and nation starts at 12. The three padding bytes between them must also exist on
            /// the native side.
            /// </summary>
            [MarshalAs(UnmanagedType.I1)]
            public bool is_default;
            public IntPtr nation;
            public IntPtr regulation;
            public IntPtr timezone;
            /// <summary>
            /// utc_offset is 32-bit here but 64-bit in CaldafenMemberInfoNative. Each width follows
            /// its own native struct.
            /// </summary>
            [MarshalAs(UnmanagedType.I4)]
            public int utc_offset;
            public IntPtr lang;

            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved1;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved2;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved3;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved4;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved5;

            public CaldafenGDSInfo ToExtern()
            {
                return new CaldafenGDSInfo
                {
                    is_default = is_default,
                    nation = APIModuleUtil.NativePtrToManagedStr(nation, true),
                    regulation = APIModuleUtil.NativePtrToManagedStr(regulation, true),
                    timezone = APIModuleUtil.NativePtrToManagedStr(timezone, true),
                    utc_offset = utc_offset,
                    lang = APIModuleUtil.NativePtrToManagedStr(lang, true)
                };
            }
        }


        /// <summary>
        /// Embedded by value in CaldafenSigninInfoNative. Numeric fields are copied directly, and
        /// every IntPtr field except caldafenDeleter is converted to a managed string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
        internal struct CaldafenMemberInfoNative : APIModuleCommon.IFromCpp<CaldafenMemberInfo>
        {
            public IntPtr caldafenDeleter;

            /// <summary>
            /// account_type is a 64-bit number here, a string pointer in GameCheckerMemberNative
            /// and a 32-bit int in GameCheckerUserProviderNative. Each must keep its own native
            /// type.
            /// </summary>
            [MarshalAs(UnmanagedType.I8)]
            public Int64 account_type;
            [MarshalAs(UnmanagedType.I8)]
            public Int64 member_no;
            public IntPtr nickname;
            public IntPtr profile_img_url;
            public IntPtr country_cd;
            public IntPtr language_cd;
            public IntPtr timezone;
            [MarshalAs(UnmanagedType.I8)]
            public Int64 utc_offset;
            [MarshalAs(UnmanagedType.I8)]
            public Int64 reg_dt;
            public IntPtr person_verify_yn;
            public IntPtr email_verify_yn;
            public IntPtr login_country_cd;
            public IntPtr provider_cd;
            public IntPtr email;
            public IntPtr provider_user_id;
            public IntPtr parent_verify_yn;
            [MarshalAs(UnmanagedType.I8)]
            public Int64 birth_dt;
            [MarshalAs(UnmanagedType.I8)]
            public Int64 age;
            public IntPtr pwd_campaign_yn;

            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved1;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved2;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved3;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved4;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved5;

            /// <summary>
            /// Skips caldafenDeleter and the reserved fields. Every other field is copied or
            /// converted, so a new native field needs both a declaration in the right position and
            /// a line here.
            /// </summary>
            public CaldafenMemberInfo ToExtern()
            {
                return new CaldafenMemberInfo()
                {
                    account_type        = account_type,
                    member_no           = member_no,
                    nickname            = APIModuleUtil.NativePtrToManagedStr(nickname, true),
                    profile_img_url     = APIModuleUtil.NativePtrToManagedStr(profile_img_url, true),
                    country_cd          = APIModuleUtil.NativePtrToManagedStr(country_cd, true),
                    language_cd         = APIModuleUtil.NativePtrToManagedStr(language_cd, true),
                    timezone            = APIModuleUtil.NativePtrToManagedStr(timezone, true),
                    utc_offset          = utc_offset,
                    reg_dt              = reg_dt,
                    person_verify_yn    = APIModuleUtil.NativePtrToManagedStr(person_verify_yn, true),
                    email_verify_yn     = APIModuleUtil.NativePtrToManagedStr(email_verify_yn, true),
                    login_country_cd    = APIModuleUtil.NativePtrToManagedStr(login_country_cd, true),
                    provider_cd         = APIModuleUtil.NativePtrToManagedStr(provider_cd, true),
                    email               = APIModuleUtil.NativePtrToManagedStr(email, true),
                    provider_user_id    = APIModuleUtil.NativePtrToManagedStr(provider_user_id, true),
                    parent_verify_yn    = APIModuleUtil.NativePtrToManagedStr(parent_verify_yn, true),
                    birth_dt            = birth_dt,
                    age                 = age,
                    pwd_campaign_yn     = APIModuleUtil.NativePtrToManagedStr(pwd_campaign_yn, true)
                };
            }
        }
        
        /// <summary>
        /// Embedded by value in CaldafenSigninInfoNative. Its two strings are converted in
        /// ToExtern.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
        internal struct CaldafenUserInfoNative : APIModuleCommon.IFromCpp<CaldafenUserInfo>
        {
            public IntPtr caldafenDeleter;

            public IntPtr service_id;
            public IntPtr user_id;

            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved1;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved2;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved3;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved4;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved5;

            public CaldafenUserInfo ToExtern()
            {
                return new CaldafenUserInfo()
                {
                    service_id = APIModuleUtil.NativePtrToManagedStr(service_id, true),
                    user_id = APIModuleUtil.NativePtrToManagedStr(user_id, true)
                };
            }
        }

        /// <summary>
        /// member and user are embedded by value. Their whole layouts, including their own
        /// caldafenDeleter and reserved fields, sit inside this struct and arrive with the single
        /// PtrToStructure in OnCaldafenSigninNativeImpl.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
        internal struct CaldafenSigninInfoNative : APIModuleCommon.IFromCpp<CaldafenSigninInfo>
        {
            public IntPtr caldafenDeleter;

            public IntPtr access_token;
            public IntPtr refresh_token;
            /// <summary>
            /// expires_in and expire_in are separate 64-bit fields, and both pass through ToExtern
            /// unchanged.
            /// </summary>
            [MarshalAs(UnmanagedType.I8)]
            public Int64 expires_in;
            [MarshalAs(UnmanagedType.I8)]
            public Int64 expire_in;
            [MarshalAs(UnmanagedType.I8)]
            public Int64 expire_time;
            public IntPtr transaction_id;
            public CaldafenMemberInfoNative member;
            public CaldafenUserInfoNative user;
            public IntPtr withdraw_request_yn;
            [MarshalAs(UnmanagedType.I8)]
            public Int64 withdraw_request_dt;
            [MarshalAs(UnmanagedType.I8)]
            public Int64 withdraw_predict_dt;
            public IntPtr withdraw_state;
            public IntPtr authorization_code;
            /// <summary>
            /// wic_signup_yn is one byte. Pack = 4 then places wic_signup_code at the next
            /// four-byte boundary.
            /// </summary>
            [MarshalAs(UnmanagedType.I1)]
            public bool wic_signup_yn;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 wic_signup_code;

            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved1;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved2;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved3;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved4;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved5;

            /// <summary>
            /// Recurses into member.ToExtern and user.ToExtern. Because OnCaldafenSigninNativeImpl
            /// calls this inside TryCatchExecute, a throw in any nested conversion propagates into
            /// that call.
            /// </summary>
            public CaldafenSigninInfo ToExtern()
            {
                return new CaldafenSigninInfo()
                {
                    access_token        = APIModuleUtil.NativePtrToManagedStr(access_token, true),
                    refresh_token       = APIModuleUtil.NativePtrToManagedStr(refresh_token, true),
                    expires_in          = expires_in,
                    expire_in           = expire_in,
                    expire_time         = expire_time,
                    transaction_id      = APIModuleUtil.NativePtrToManagedStr(transaction_id, true),
                    member              = member.ToExtern(),
                    user                = user.ToExtern(),
                    withdraw_request_yn = APIModuleUtil.NativePtrToManagedStr(withdraw_request_yn, true),
                    withdraw_request_dt = withdraw_request_dt,
                    withdraw_predict_dt = withdraw_predict_dt,
                    withdraw_state      = APIModuleUtil.NativePtrToManagedStr(withdraw_state, true),
                    authorization_code  = APIModuleUtil.NativePtrToManagedStr(authorization_code, true),
                    wic_signup_yn       = wic_signup_yn,
                    wic_signup_code     = wic_signup_code
                };
            }
        }

        /// <summary>
        /// Embedded by value in GameCheckerParamsNative, whose ToNative and Dispose call into it.
        /// Its one string is allocated and freed like the other IToCpp structs.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
        public struct DeviceInfoParamsNative : APIModuleCommon.IToCpp<DeviceInfoParamsNative, DeviceInfoParams>
        {
            public IntPtr device_key;

            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved1;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved2;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved3;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved4;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved5;

            public DeviceInfoParamsNative ToNative(DeviceInfoParams externStruct)
            {
                device_key = APIModuleUtil.ManagedStrToNativePtr(externStruct.device_key, true);

                return this;
            }
            public void Dispose()
            {
                APIModuleUtil.FreeNativePtrFromManagedData(device_key);
            }
        }

        /// <summary>
        /// device_info is embedded by value, so native code reads its pointer and reserved fields
        /// inline at the start of this struct, ahead of game_id.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
        public struct GameCheckerParamsNative : APIModuleCommon.IToCpp<GameCheckerParamsNative, GameCheckerParams>
        {
            public DeviceInfoParamsNative device_info;

            public IntPtr game_id;
            public IntPtr build_id;
            [MarshalAs(UnmanagedType.I8)]
            public Int64 member_no;

            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved1;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved2;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved3;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved4;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved5;

            /// <summary>
            /// Builds device_info from a fresh instance and stores the returned copy. The
            /// device_key pointer therefore lives in this struct's field and is freed through
            /// device_info.Dispose.
            /// </summary>
            public GameCheckerParamsNative ToNative(GameCheckerParams externStruct)
            {
                device_info     = (new DeviceInfoParamsNative()).ToNative(externStruct.device_info);

                game_id         = APIModuleUtil.ManagedStrToNativePtr(externStruct.game_id, true);
                build_id        = APIModuleUtil.ManagedStrToNativePtr(externStruct.build_id, true);

                return this;
            }

            /// <summary>
            /// Releases the nested device key first, then the two strings. As with the other IToCpp
            /// structs, call it once, after the native call that used the struct.
            /// </summary>
            public void Dispose()
            {
                device_info.Dispose();
                APIModuleUtil.FreeNativePtrFromManagedData(game_id);
                APIModuleUtil.FreeNativePtrFromManagedData(build_id);
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
        internal struct GameCheckerMemberNative : APIModuleCommon.IFromCpp<GameCheckerMember>
        {
            public IntPtr caldafenDeleter;

            [MarshalAs(UnmanagedType.I8)]
            public Int64 member_no;
            /// <summary>
            /// Unlike CaldafenMemberInfoNative, account_type arrives here as a string pointer and
            /// is converted in ToExtern.
            /// </summary>
            public IntPtr account_type;

            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved1;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved2;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved3;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved4;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved5;


            public GameCheckerMember ToExtern()
            {
                return new GameCheckerMember
                {
                    member_no   = member_no,
                    account_type = APIModuleUtil.NativePtrToManagedStr(account_type, true)
                };
            }
        }
        /// <summary>
        /// This layout is used for each element read from the providers array of
        /// GameCheckerUserNative. Its total size, reserved fields included, has to equal the native
        /// element size for the elements to line up.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
        internal struct GameCheckerUserProviderNative : APIModuleCommon.IFromCpp<GameCheckerUserProvider>
        {
            public IntPtr caldafenDeleter;

            public IntPtr provider_cd;
            public IntPtr provider_user_id;
            public IntPtr provider_type;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 account_type;

            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved1;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved2;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved3;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved4;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved5;


            public GameCheckerUserProvider ToExtern()
            {
                return new GameCheckerUserProvider
                {
                    provider_cd         = APIModuleUtil.NativePtrToManagedStr(provider_cd, true),
                    provider_user_id    = APIModuleUtil.NativePtrToManagedStr(provider_user_id, true),
                    provider_type       = APIModuleUtil.NativePtrToManagedStr(provider_type, true),
                    account_type        = account_type
                };
            }
        }
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
        internal struct GameCheckerUserNative : APIModuleCommon.IFromCpp<GameCheckerUser>
        {
            public IntPtr caldafenDeleter;

            public IntPtr service_id;
            public IntPtr user_id;
            /// <summary>
            /// providers points to a separate block of providers_count elements rather than being
            /// embedded. It is read only in ToExtern.
            /// </summary>
            public IntPtr providers;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 providers_count;


            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved1;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved2;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved3;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved4;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved5;


            public GameCheckerUser ToExtern()
            {
                GameCheckerUser externStruct = new GameCheckerUser
                {
                    service_id = APIModuleUtil.NativePtrToManagedStr(service_id, true),
                    user_id = APIModuleUtil.NativePtrToManagedStr(user_id, true)
                };

                // The managed array is sized by the length that NativePtrToManagedArr returns.
                // Each element is then converted in order with its own ToExtern.
                var providersNative = APIModuleUtil.NativePtrToManagedArr<GameCheckerUserProviderNative>(providers, providers_count);
                externStruct.providers = new GameCheckerUserProvider[providersNative.Length];
                for (int i = 0; i < providersNative.Length; i++)
                {
                    externStruct.providers[i] = providersNative[i].ToExtern();
                }

                return externStruct;
            }
        }
        /// <summary>
        /// Embedded by value in GameCheckerResultNative. code is copied as a number, and the five
        /// string pointers are converted.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
        internal struct GameCheckerInternalIndieCheckerNative : APIModuleCommon.IFromCpp<GameCheckerInternalIndieChecker>
        {
            public IntPtr caldafenDeleter;

            [MarshalAs(UnmanagedType.I4)]
            public Int32 code;
            public IntPtr message;
            public IntPtr status;
            public IntPtr sale_status;
            public IntPtr pre_installation;
            public IntPtr release_create_at;

            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved1;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved2;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved3;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved4;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved5;


            public GameCheckerInternalIndieChecker ToExtern()
            {
                return new GameCheckerInternalIndieChecker()
                {
                    code                = code,
                    message             = APIModuleUtil.NativePtrToManagedStr(message, true),
                    status              = APIModuleUtil.NativePtrToManagedStr(status, true),
                    sale_status         = APIModuleUtil.NativePtrToManagedStr(sale_status, true),
                    pre_installation    = APIModuleUtil.NativePtrToManagedStr(pre_installation, true),
                    release_create_at   = APIModuleUtil.NativePtrToManagedStr(release_create_at, true)
                };
            }
        }
        /// <summary>
        /// Embedded by value in GameCheckerResultNative. Its ToExtern runs every time the parent's
        /// does, so its string pointers are converted whether or not native code filled them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
        internal struct GameCheckerInternalItemNative : APIModuleCommon.IFromCpp<GameCheckerInternalItem>
        {
            public IntPtr caldafenDeleter;

            public IntPtr ban_type_label;
            public IntPtr block_status_comment;
            public IntPtr block_reason_comment;
            public IntPtr block_reason_cd;
            public IntPtr block_term;

            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved1;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved2;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved3;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved4;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved5;


            public GameCheckerInternalItem ToExtern()
            {
                return new GameCheckerInternalItem
                {
                    ban_type_label      = APIModuleUtil.NativePtrToManagedStr(ban_type_label, true),
                    block_status_comment = APIModuleUtil.NativePtrToManagedStr(block_status_comment, true),
                    block_reason_comment = APIModuleUtil.NativePtrToManagedStr(block_reason_comment, true),
                    block_reason_cd     = APIModuleUtil.NativePtrToManagedStr(block_reason_cd, true),
                    block_term          = APIModuleUtil.NativePtrToManagedStr(block_term, true)
                };
            }
        }
        /// <summary>
        /// Embedded by value like item. Its five string pointers, including start_dt and end_dt,
        /// arrive as strings rather than numbers.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
        internal struct GameCheckerInternalMaintenanceNative : APIModuleCommon.IFromCpp<GameCheckerInternalMaintenance>
        {
            public IntPtr caldafenDeleter;

            public IntPtr title;
            public IntPtr message;
            public IntPtr type;
            public IntPtr start_dt;
            public IntPtr end_dt;

            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved1;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved2;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved3;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved4;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved5;


            public GameCheckerInternalMaintenance ToExtern()
            {
                return new GameCheckerInternalMaintenance
                {
                    title = APIModuleUtil.NativePtrToManagedStr(title, true),
                    message = APIModuleUtil.NativePtrToManagedStr(message, true),
                    type = APIModuleUtil.NativePtrToManagedStr(type, true),
                    start_dt = APIModuleUtil.NativePtrToManagedStr(start_dt, true),
                    end_dt = APIModuleUtil.NativePtrToManagedStr(end_dt, true)
                };
            }
        }

        /// <summary>
        /// The three sub-structs, member and user are all embedded by value. Their full sizes,
        /// reserved fields included, set the offsets of every field after them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
        internal struct GameCheckerResultNative : APIModuleCommon.IFromCpp<GameCheckerResult>
        {
            public IntPtr caldafenDeleter;

            /// <summary>
            /// Block만 존재
            /// </summary>
            public IntPtr link;
            /// <summary>
            /// deleted 상태에서만 존재
            /// </summary>
            [MarshalAs(UnmanagedType.I8)]
            public Int64 withdraw_dt;
            /// <summary>
            /// 내부 인디 정보. 보통 UI 표현에는 Item을 사용
            /// </summary>
            public GameCheckerInternalIndieCheckerNative indie_checker;
            /// <summary>
            /// 사용자 차단 정보. normal 상태에서는 값이 존재하지 않음.
            /// </summary>
            public GameCheckerInternalItemNative item;
            /// <summary>
            /// 스토어 점검 정보. (Maintenance = supported 일 때만 표시)
            /// </summary>
            public GameCheckerInternalMaintenanceNative maintenance;

            /// <summary>
            /// Token strings arrive as pointers and are converted in ToExtern, just as in
            /// CaldafenSigninInfoNative.
            /// </summary>
            public IntPtr access_token;
            public IntPtr refresh_token;
            [MarshalAs(UnmanagedType.I8)]
            public Int64 expires_in;
            /// <summary>
            /// expire_in is 32-bit here but 64-bit in CaldafenSigninInfoNative. Each width must
            /// match its own native struct.
            /// </summary>
            [MarshalAs(UnmanagedType.I4)]
            public Int32 expire_in;
            [MarshalAs(UnmanagedType.I8)]
            public Int64 expire_time;
            public GameCheckerMemberNative member;
            public GameCheckerUserNative user;
            public IntPtr transaction_id;
            public IntPtr client_id;
            /// <summary>
            /// wic_agree_terms_yn is one byte. Pack = 4 places reserved1 at the next four-byte
            /// boundary after it.
            /// </summary>
            [MarshalAs(UnmanagedType.I1)]
            public bool wic_agree_terms_yn;

            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved1;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved2;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved3;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved4;
            [MarshalAs(UnmanagedType.U8)]
            public ulong reserved5;


            /// <summary>
            /// Converts each nested struct through its own ToExtern, and user.ToExtern in turn
            /// reads the providers array. caldafenDeleter and the reserved fields are not carried
            /// over.
            /// </summary>
            public GameCheckerResult ToExtern()
            {
                return new GameCheckerResult
                {
                    link = APIModuleUtil.NativePtrToManagedStr(link, true),
                    withdraw_dt = withdraw_dt,
                    indie_checker = indie_checker.ToExtern(),
                    item = item.ToExtern(),
                    maintenance = maintenance.ToExtern(),
                    access_token = APIModuleUtil.NativePtrToManagedStr(access_token, true),
                    refresh_token = APIModuleUtil.NativePtrToManagedStr(refresh_token, true),
                    expires_in = expires_in,
                    expire_in = expire_in,
                    expire_time = expire_time,
                    member = member.ToExtern(),
                    user = user.ToExtern(),
                    transaction_id = APIModuleUtil.NativePtrToManagedStr(transaction_id, true),
                    client_id = APIModuleUtil.NativePtrToManagedStr(client_id, true),
                    wic_agree_terms_yn = wic_agree_terms_yn
                };
            }
        }

        #endregion
    }
}
