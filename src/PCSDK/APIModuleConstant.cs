/*
 * Defines shared constants for the native and managed library names and the Cdecl calling
 * convention used for native calls and callbacks.
 */
using System.Runtime.InteropServices;
using CallingConvention = System.Runtime.InteropServices.CallingConvention;

namespace Caldafen.PCSDK
{

internal static class APIModuleConstant
    {
    public const string NativeDllName = "APIModule";

    public const string ManagedDllName = "APIModule_NET";

    public const CallingConvention NativeAPICallingConvention = CallingConvention.Cdecl;

    /// <summary>
    /// Callbacks handed to native code are set to the same Cdecl convention as calls into it.
    /// </summary>
    public const CallingConvention NativeCallbackCallingConvention = CallingConvention.Cdecl;
    } // class APIModuleConstant
} // namespace Caldafen.PCSDK
