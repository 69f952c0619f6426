/*
 * Builds managed-exception results and moves structs, struct arrays and strings between managed
 * objects and unmanaged memory through Marshal. Native-to-managed helpers copy out of memory the
 * caller supplies and treat a zero pointer as empty. Managed-to-native helpers allocate with
 * AllocHGlobal or StringToHGlobal and return a pointer the caller owns and must release with
 * FreeNativePtrFromManagedData. NativePtrToManagedStr<R> allocates, passes and frees its own
 * buffer around a caller-supplied native call.
 */
using static Caldafen.PCClient.API;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace Caldafen.PCSDK
{
    static class APIModuleUtil
    {
        /// <summary>
        /// 매니지드 예외가 포함된 API결과를 생성합니다.
        /// </summary>
        public static ModuleAPIResult CreateManagedExceptionV1(string dllName, uint code, Exception e)
        {
            Type exceptionType  = e.GetType();
            string exceptionStr = exceptionType == null ? e.StackTrace : exceptionType.ToString();

            // The result carries the exception's type name, such as
            // System.InvalidOperationException, rather than its message, under the common
            // managed-exception result code.
            return new ModuleAPIResult(dllName, code, Convert.ToUInt32(ModuleCommonResultCode.MODULEAPI_MANAGED_EXCEPTION), exceptionStr);
        }

        /// <summary>
        /// 매니지드 예외가 포함된 콜백 결과를 생성합니다.
        /// </summary>
        public static ModuleAPICallbackResult CreateManagedCallbackResultV1(string dllName, uint code, Exception e)
        {
            ModuleAPIResult managedException  = CreateManagedExceptionV1(dllName, code, e);
            // The callback result embeds that API result and repeats its exception string.
            ModuleAPICallbackResult callbackResult = new ModuleAPICallbackResult(managedException, managedException.exception_message, 0);

            return callbackResult;
        }

        // 네이티브 영역에서 온 포인터를 매니지드 구조체로 마샬링합니다.
        public static unsafe TNativeStruct NativePtrToManagedStruct<TNativeStruct>(IntPtr nativePtr)
            where TNativeStruct : new()
        {
            try
            {
                 // A zero pointer yields default(TNativeStruct) instead of a marshalled copy;
                 // otherwise the struct is copied out of native memory.
                 TNativeStruct retVal = nativePtr == IntPtr.Zero
                     ? default(TNativeStruct)
                     : (TNativeStruct)Marshal.PtrToStructure(nativePtr, typeof(TNativeStruct));

                 return retVal;
            }
            catch (Exception)
            {
                throw;
            }
        }

        // 네이티브 영역에서 온 네이티브 포인터 리스트를 매니지드 리스트로 변환합니다.
        public static unsafe TNativeStruct[] NativePtrToManagedArr<TNativeStruct>(IntPtr nativePtr, uint size)
        {
            // A zero count or a zero pointer gives an empty array, never null.
            if (size == 0 || nativePtr == IntPtr.Zero)
            {
                return Array.Empty<TNativeStruct>();
            }

            try
            {
                TNativeStruct[] retVal = new TNativeStruct[size];
                int structSize         = Marshal.SizeOf(typeof(TNativeStruct));
                long startPtr          = Is64BitPtr() ? nativePtr.ToInt64() : nativePtr.ToInt32();

                for (int i = 0; i < size; i++)
                {
                    // Elements are read as one contiguous block with stride Marshal.SizeOf; with a
                    // 16-byte struct, element 2 starts 32 bytes past nativePtr.
                    IntPtr cursorPtr = new IntPtr(startPtr + (structSize * i));
                    retVal[i]        = (TNativeStruct)Marshal.PtrToStructure(cursorPtr, typeof(TNativeStruct));
                }

                return retVal;
            }
            catch (Exception)
            {
                throw;
            }
        }

        // 네이티브 포인터에서 문자열을 매니지드 문자열로 변환하여 반환합니다.
        public static unsafe string NativePtrToManagedStr(IntPtr nativePtr, bool isUni, uint len = 0)
        {
            try
            {
                if (nativePtr == IntPtr.Zero)
                {
                    return string.Empty;
                }

                // len 0 reads up to the terminator; otherwise exactly len characters are read,
                // terminator or not.
                if (len == 0)
                {
                    return isUni
                        ? Marshal.PtrToStringUni(nativePtr)
                        : Marshal.PtrToStringAnsi(nativePtr);
                }
                else
                {
                    return isUni
                        ? Marshal.PtrToStringUni(nativePtr, (int)len)
                        : Marshal.PtrToStringAnsi(nativePtr, (int)len);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static R NativePtrToManagedStr<R>(ref string managedStr, Func<IntPtr, uint, R> nativeAPIWrapper, uint size, bool isUni = true)
        {
            // size counts characters, so a UTF-16 buffer of 260 characters takes 520 bytes.
            IntPtr hGlobalMem = Marshal.AllocHGlobal((int)(isUni ? size * 2 : size)); // Alloc Memory
            // The buffer starts as an empty string, so a wrapper that fails without writing reads
            // back empty.
            Marshal.WriteByte(hGlobalMem, 0);
            if (isUni)
            {
                // UTF-16 needs both bytes zero to form an empty string.
                Marshal.WriteByte(hGlobalMem, 1, 0);
            }

            try
            {
                // The wrapper receives the buffer and its capacity in characters, not bytes.
                var retVal        = nativeAPIWrapper(hGlobalMem, size);
                // A wrapper that writes must write a terminated string into the buffer; the return
                // value is not checked before reading.
                managedStr        = isUni ? Marshal.PtrToStringUni(hGlobalMem) : Marshal.PtrToStringAnsi(hGlobalMem);

                return retVal;
            }
            finally
            {
                // Freed even if the wrapper or the read throws.
                Marshal.FreeHGlobal(hGlobalMem);
            }
        }

        /// <summary>
        /// 매니지드 리스트를 네이티브에서 사용할 수 있는 포인터로 반환합니다.
        /// </summary>
        public static unsafe IntPtr ManagedArrToNativePtr<TNativeStruct>(TNativeStruct[] arr)
        {
            if (arr == null)
            {
                return IntPtr.Zero;
            }

            int    structSize  = Marshal.SizeOf(typeof(TNativeStruct));
            // The caller owns this block and must free it with FreeNativePtrFromManagedData.
            IntPtr nativePtr   = Marshal.AllocHGlobal(structSize * arr.Length);

            // 매니지드 구조체들을 네이티브 포인터로 변환하여 복사
            long startPtr = Is64BitPtr() ? nativePtr.ToInt64() : nativePtr.ToInt32();
            for (int i = 0; i < arr.Length; ++i)
            {
                var cursorPtr = new IntPtr(startPtr + i * structSize);
                // false because the memory is fresh and holds no earlier structure to release.
                Marshal.StructureToPtr(arr[i], cursorPtr, false);
            }

            return nativePtr;
        }

        public static IntPtr ManagedStructToNativePtr<TNativeStruct>() where TNativeStruct : new()
        {
            try
            {
                // Only allocates space for one TNativeStruct; nothing is copied and the block is
                // not zeroed. An allocation failure returns IntPtr.Zero instead of throwing.
                return Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TNativeStruct)));
            }
            catch (Exception)
            {
                return IntPtr.Zero;
            }
        }

        public static unsafe IntPtr ManagedStrToNativePtr(string str, bool isUni)
        {
            // A null string gives IntPtr.Zero; otherwise the caller owns the copy and frees it
            // with FreeNativePtrFromManagedData.
            return isUni
                ? Marshal.StringToHGlobalUni(str)
                : Marshal.StringToHGlobalAnsi(str);
        }

        public static unsafe void FreeNativePtrFromManagedData(IntPtr ptr)
        {
            // Zero is skipped, so pointers from the zero-returning paths above can be passed here
            // unchecked.
            if (ptr == IntPtr.Zero)
            {
                return;
            }

            Marshal.FreeHGlobal(ptr);
        }

        public static bool Is32BitPtr()
        {
            return sizeof(int) == IntPtr.Size;
        }

        public static bool Is64BitPtr()
        {
            return sizeof(long) == IntPtr.Size;
        }
    }
}
