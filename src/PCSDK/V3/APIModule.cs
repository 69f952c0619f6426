/*
 * Wraps the native APIModule entry points in managed methods that catch exceptions and report them
 * as results instead of rethrowing them. RunCallback is the exception, since it calls straight
 * through. Each callback method does the same steps: it copies a managed parameter struct into a
 * native param handle of the matching type kind, passes the native call a static native handler
 * plus the wrapper's CallerIdentifier, and destroys the handle in a finally block. Synchronous
 * methods wrap the returned native pointer in a NativeHandle and marshal it into an
 * IModuleAPIResult. Managed failures become results with this SDK name, the method's code and
 * result code 254.
 */
using System;
using System.Text;
#region Common Namespaces
using Caldafen.PCSDK.Interop;
#endregion
namespace Caldafen.PCSDK.V3
{
    public static partial class APIModule
    {
        /// <summary>
        /// Used as the SDKName of every result that CreateAPIModuleManagedException builds.
        /// </summary>
        private const string APIModuleSDKName = "APIModule";
        #region APIModule - Method Call
        /// <summary>
        /// Sends the four initialize settings to native code. With a callback, a wrapper is built
        /// and the native call gets OnAPIInitializeNativeImpl. Without one, it gets null and
        /// IntPtr.Zero, so native code has nothing to call back.
        /// </summary>
        public static void Caldafen_APIModule_Initialize(IModuleAPIInitializeParam initParam, OnAPIModuleInitializeCallback onFinished)
        {
            // Declared outside the try so the finally block can reach it; it stays default if
            // CreateParamAs throws.
            APIModuleInteropV2.NativeHandle<APIModuleInteropV2.IModuleAPIInitializeParamRaw> hInitParam = default(APIModuleInteropV2.NativeHandle<APIModuleInteropV2.IModuleAPIInitializeParamRaw>);
            try
            {
                hInitParam = APIModuleInteropV2.CreateParamAs<APIModuleInteropV2.IModuleAPIInitializeParamRaw>(ECaldafenAPIModuleTypeKind.k_ECaldafenAPIModuleTypeKind_APIInitializeParam);
                // Each setter copies one property of the struct into the native param; a property
                // that was never set reaches its setter as null.
                APIModuleInteropV2.IModuleAPIInitializeParamRaw.SetEnvironment(hInitParam, initParam.Environment);
                APIModuleInteropV2.IModuleAPIInitializeParamRaw.SetPlatformName(hInitParam, initParam.PlatformName);
                APIModuleInteropV2.IModuleAPIInitializeParamRaw.SetSteamAppId(hInitParam, initParam.SteamAppId);
                APIModuleInteropV2.IModuleAPIInitializeParamRaw.SetSteamUserId(hInitParam, initParam.SteamUserId);
                if (onFinished != null)
                {
                    var onFinished_cb = new APIModuleInteropV2.OnAPIModuleInitializeCallbackWrapper(onFinished);
                    // Native code receives the wrapper's CallerIdentifier as a pointer, not the
                    // delegate itself, paired with the static OnAPIInitializeNativeImpl.
                    APIModuleInteropV2.Caldafen_APIModule_Initialize((IntPtr)hInitParam, APIModuleInteropV2.OnAPIInitializeNativeImpl, (IntPtr)onFinished_cb.CallerIdentifier);
                }
                else
                {
                    APIModuleInteropV2.Caldafen_APIModule_Initialize((IntPtr)hInitParam, null, IntPtr.Zero);
                }
            }
            catch (Exception ex)
            {
                // Runs synchronously on the calling thread with method code 1 and result code 254;
                // when onFinished is null the exception is dropped without any report.
                onFinished?.Invoke(CreateAPIModuleManagedCallbackResult(Convert.ToUInt32(ECaldafenAPIModuleMethodCode.k_ECaldafenAPIModuleMethodCode_Initialize), ex));
            }
            finally
            {
                // Runs on success and on failure, so the param handle is destroyed as soon as the
                // native call returns or throws.
                APIModuleInteropV2.IModuleTypeBaseRaw.Destroy((IntPtr)hInitParam);
            }
        }
        /// <summary>
        /// Calls native uninitialize and returns its marshaled status; a throw yields method code 2
        /// with result code 254.
        /// </summary>
        public static IModuleAPIResult Caldafen_APIModule_UnInitialize()
        {
            try
            {
                var nativeResult = new APIModuleInteropV2.NativeHandle<APIModuleInteropV2.IModuleAPIResultRaw>(APIModuleInteropV2.Caldafen_APIModule_UnInitialize());
                var result = APIModuleInteropV2.MarshalAPIResultAndDestroyHandleIfNeed(nativeResult);
                // Runs only after marshaling succeeds, whatever status was marshaled; if the
                // native call or marshaling throws, the shared container is left as it was.
                Caldafen.PCSDK.APIModuleCommon.ICallbackObject.callbackContainer.Clear();
                return result;
            }
            catch (Exception ex)
            {
                return CreateAPIModuleManagedException(Convert.ToUInt32(ECaldafenAPIModuleMethodCode.k_ECaldafenAPIModuleMethodCode_UnInitialize), ex);
            }
        }
        /// <summary>
        /// A direct pass-through with no try/catch, so unlike the other methods an exception from
        /// the native call reaches the caller.
        /// </summary>
        public static void Caldafen_APIModule_RunCallback()
        {
            APIModuleInteropV2.Caldafen_APIModule_RunCallback();
        }
        /// <summary>
        /// Same shape as Initialize, with GameId and SteamSessionToken copied into a kind 501
        /// param. On a managed exception the callback gets method code 80 and a default outcome,
        /// whose strings are null and whose nested structs are all default.
        /// </summary>
        public static void Caldafen_APIModule_GameCheckerForSteam(IModuleGameCheckerForSteamParam param, OnAPIModuleGameCheckerForSteamCallback onFinished)
        {
            APIModuleInteropV2.NativeHandle<APIModuleInteropV2.IModuleGameCheckerForSteamParamRaw> hParam = default(APIModuleInteropV2.NativeHandle<APIModuleInteropV2.IModuleGameCheckerForSteamParamRaw>);
            try
            {
                hParam = APIModuleInteropV2.CreateParamAs<APIModuleInteropV2.IModuleGameCheckerForSteamParamRaw>(ECaldafenAPIModuleTypeKind.k_ECaldafenAPIModuleTypeKind_GameCheckerForSteamParam);
                APIModuleInteropV2.IModuleGameCheckerForSteamParamRaw.SetGameId(hParam, param.GameId);
                APIModuleInteropV2.IModuleGameCheckerForSteamParamRaw.SetSteamSessionToken(hParam, param.SteamSessionToken);
                if (onFinished != null)
                {
                    var onFinished_cb = new APIModuleInteropV2.OnAPIModuleGameCheckerForSteamCallbackWrapper(onFinished);
                    APIModuleInteropV2.Caldafen_APIModule_GameCheckerForSteam((IntPtr)hParam, APIModuleInteropV2.OnAPIModuleGameCheckerForSteamNativeImpl, (IntPtr)onFinished_cb.CallerIdentifier);
                }
                else
                {
                    APIModuleInteropV2.Caldafen_APIModule_GameCheckerForSteam((IntPtr)hParam, null, IntPtr.Zero);
                }
            }
            catch (Exception ex)
            {
                onFinished?.Invoke(CreateAPIModuleManagedCallbackResult(Convert.ToUInt32(ECaldafenAPIModuleMethodCode.k_ECaldafenAPIModuleMethodCode_GameCheckerForSteam), ex), default(IModuleGameCheckerForSteamOutcome));
            }
            finally
            {
                APIModuleInteropV2.IModuleTypeBaseRaw.Destroy((IntPtr)hParam);
            }
        }
        /// <summary>
        /// Same pattern with a kind 502 param carrying GameId and AgType; the exception path
        /// reports method code 81 and a default outcome, whose Contents is an empty array.
        /// </summary>
        public static void Caldafen_APIModule_FetchGameTermsForSteam(IModuleFetchGameTermsForSteamParam param, OnAPIModuleFetchGameTermsForSteamCallback onFinished)
        {
            APIModuleInteropV2.NativeHandle<APIModuleInteropV2.IModuleFetchGameTermsForSteamParamRaw> hParam = default(APIModuleInteropV2.NativeHandle<APIModuleInteropV2.IModuleFetchGameTermsForSteamParamRaw>);
            try
            {
                hParam = APIModuleInteropV2.CreateParamAs<APIModuleInteropV2.IModuleFetchGameTermsForSteamParamRaw>(ECaldafenAPIModuleTypeKind.k_ECaldafenAPIModuleTypeKind_FetchGameTermsForSteamParam);
                APIModuleInteropV2.IModuleFetchGameTermsForSteamParamRaw.SetGameId(hParam, param.GameId);
                APIModuleInteropV2.IModuleFetchGameTermsForSteamParamRaw.SetAgType(hParam, param.AgType);
                if (onFinished != null)
                {
                    var onFinished_cb = new APIModuleInteropV2.OnAPIModuleFetchGameTermsForSteamCallbackWrapper(onFinished);
                    APIModuleInteropV2.Caldafen_APIModule_FetchGameTermsForSteam((IntPtr)hParam, APIModuleInteropV2.OnAPIModuleFetchGameTermsForSteamNativeImpl, (IntPtr)onFinished_cb.CallerIdentifier);
                }
                else
                {
                    APIModuleInteropV2.Caldafen_APIModule_FetchGameTermsForSteam((IntPtr)hParam, null, IntPtr.Zero);
                }
            }
            catch (Exception ex)
            {
                onFinished?.Invoke(CreateAPIModuleManagedCallbackResult(Convert.ToUInt32(ECaldafenAPIModuleMethodCode.k_ECaldafenAPIModuleMethodCode_FetchGameTermsForSteam), ex), default(IModuleFetchGameTermsForSteamOutcome));
            }
            finally
            {
                APIModuleInteropV2.IModuleTypeBaseRaw.Destroy((IntPtr)hParam);
            }
        }
        /// <summary>
        /// Same pattern with a kind 503 param carrying GameId and SteamSessionToken; the exception
        /// path reports method code 82 and a default outcome with a null Guid.
        /// </summary>
        public static void Caldafen_APIModule_AgreeToGameTermsForSteam(IModuleAgreeToGameTermsForSteamParam param, OnAPIModuleAgreeToGameTermsForSteamCallback onFinished)
        {
            APIModuleInteropV2.NativeHandle<APIModuleInteropV2.IModuleAgreeToGameTermsForSteamParamRaw> hParam = default(APIModuleInteropV2.NativeHandle<APIModuleInteropV2.IModuleAgreeToGameTermsForSteamParamRaw>);
            try
            {
                hParam = APIModuleInteropV2.CreateParamAs<APIModuleInteropV2.IModuleAgreeToGameTermsForSteamParamRaw>(ECaldafenAPIModuleTypeKind.k_ECaldafenAPIModuleTypeKind_AgreeToGameTermsForSteamParam);
                APIModuleInteropV2.IModuleAgreeToGameTermsForSteamParamRaw.SetGameId(hParam, param.GameId);
                APIModuleInteropV2.IModuleAgreeToGameTermsForSteamParamRaw.SetSteamSessionToken(hParam, param.SteamSessionToken);
                if (onFinished != null)
                {
                    var onFinished_cb = new APIModuleInteropV2.OnAPIModuleAgreeToGameTermsForSteamCallbackWrapper(onFinished);
                    APIModuleInteropV2.Caldafen_APIModule_AgreeToGameTermsForSteam((IntPtr)hParam, APIModuleInteropV2.OnAPIModuleAgreeToGameTermsForSteamNativeImpl, (IntPtr)onFinished_cb.CallerIdentifier);
                }
                else
                {
                    APIModuleInteropV2.Caldafen_APIModule_AgreeToGameTermsForSteam((IntPtr)hParam, null, IntPtr.Zero);
                }
            }
            catch (Exception ex)
            {
                onFinished?.Invoke(CreateAPIModuleManagedCallbackResult(Convert.ToUInt32(ECaldafenAPIModuleMethodCode.k_ECaldafenAPIModuleMethodCode_AgreeToGameTermsForSteam), ex), default(IModuleAgreeToGameTermsForSteamOutcome));
            }
            finally
            {
                APIModuleInteropV2.IModuleTypeBaseRaw.Destroy((IntPtr)hParam);
            }
        }
        public static IModuleAPIResult Caldafen_APIModule_GetGdsInfo(ref IModuleCaldafenGDSInfo gdsInfo)
        {
            // The incoming ref value is never read. The caller gets this default struct back when
            // the info handle is not valid or an exception occurs before the info is marshaled.
            gdsInfo = new IModuleCaldafenGDSInfo();
            try
            {
                IntPtr resultPtr = APIModuleInteropV2.Caldafen_APIModule_GetGdsInfo(out IntPtr infoPtr);
                var resultHandle = new APIModuleInteropV2.NativeHandle<APIModuleInteropV2.IModuleAPIResultRaw>(resultPtr);
                var infoHandle = new APIModuleInteropV2.NativeHandle<APIModuleInteropV2.IModuleCaldafenGDSInfoRaw>(infoPtr);
                // Info is marshaled only from a valid handle; otherwise gdsInfo stays default
                // while the status is still returned.
                if (infoHandle.IsValid)
                {
                    gdsInfo = APIModuleInteropV2.MarshalCaldafenGDSInfoAndDestroyHandleIfNeed(infoHandle);
                }
                // The status comes from the separate result handle and is marshaled after the
                // info.
                return APIModuleInteropV2.MarshalAPIResultAndDestroyHandleIfNeed(resultHandle);
            }
            catch (Exception ex)
            {
                return CreateAPIModuleManagedException(Convert.ToUInt32(ECaldafenAPIModuleMethodCode.k_ECaldafenAPIModuleMethodCode_GetGdsInfo), ex);
            }
        }
        /// <summary>
        /// length serves both as the StringBuilder capacity and as the buffer size given to native
        /// code. If the int cast gives a negative number, the constructor throws and the method
        /// returns method code 3 and result code 254. For example, length 4294967295 becomes -1 in
        /// an unchecked context.
        /// </summary>
        public static IModuleAPIResult Caldafen_APIModule_GetVersion(ref string version, uint length)
        {
            // Cleared before the try, so version is empty on any failure before the buffer is
            // read.
            version = string.Empty;
            try
            {
                StringBuilder versionBuf = new StringBuilder((int)length);
                var nativeResult = new APIModuleInteropV2.NativeHandle<APIModuleInteropV2.IModuleAPIResultRaw>(APIModuleInteropV2.Caldafen_APIModule_GetVersion(versionBuf, length));
                version = versionBuf.ToString();
                return APIModuleInteropV2.MarshalAPIResultAndDestroyHandleIfNeed(nativeResult);
            }
            catch (Exception ex)
            {
                return CreateAPIModuleManagedException(Convert.ToUInt32(ECaldafenAPIModuleMethodCode.k_ECaldafenAPIModuleMethodCode_GetVersion), ex);
            }
        }
        /// <summary>
        /// lang is passed to native code as is; a throw yields method code 5 with result code 254.
        /// </summary>
        public static IModuleAPIResult Caldafen_APIModule_SetLanguage(string lang)
        {
            try
            {
                return APIModuleInteropV2.MarshalAPIResultAndDestroyHandleIfNeed(new APIModuleInteropV2.NativeHandle<APIModuleInteropV2.IModuleAPIResultRaw>(APIModuleInteropV2.Caldafen_APIModule_SetLanguage(lang)));
            }
            catch (Exception ex)
            {
                return CreateAPIModuleManagedException(Convert.ToUInt32(ECaldafenAPIModuleMethodCode.k_ECaldafenAPIModuleMethodCode_SetLanguage), ex);
            }
        }
        #endregion
        /// <summary>
        /// The exception message becomes ExceptionMessage, or an empty string when e is null.
        /// </summary>
        private static IModuleAPIResult CreateAPIModuleManagedException(uint methodCode, Exception e)
        {
            return new IModuleAPIResult
                (
                    sdkName: APIModuleSDKName,
                    methodCode: methodCode,
                    resultCode: (uint) ECaldafenModuleCommonResultCode.k_ECaldafenModuleCommonResultCode_ManagedException,
                    exceptionMessage: e?.Message ?? string.Empty
                );
        }
        /// <summary>
        /// Wraps that result for callback delivery: ErrorMessage repeats the same message and
        /// ExternalError is fixed at 0, so managed failures carry no external error code.
        /// </summary>
        private static IModuleAPICallbackResult CreateAPIModuleManagedCallbackResult(uint methodCode, Exception e)
        {
            var result = CreateAPIModuleManagedException(methodCode, e);
            return new APIModule.IModuleAPICallbackResult(
                result: result,
                errorMessage: e?.Message ?? string.Empty,
                externalError: 0
            );
        }
    }
}
