/*
 * Tests the marshalling helpers in APIModuleUtil. It covers reading native struct arrays and
 * strings into managed values, writing managed strings to native memory in Unicode and ANSI, and
 * the results built for a managed exception. Native memory is allocated by Marshal or
 * ManagedStrToNativePtr and released in finally by the matching free call. The getter test instead
 * relies on the allocator handing back a dirtied block, so that leftover bytes would show if the
 * helper read past what the getter wrote.
 */
using System;
using System.Runtime.InteropServices;
using Caldafen.PCClient;
using Caldafen.PCSDK;
using Xunit;

namespace APIModule_NET.Tests
{
    public class APIModuleUtilTests
    {
        /// <summary>
        /// Pack = 4 puts the long at offset 4 instead of 8, so each element takes 12 bytes rather
        /// than 16. The test therefore fails if the helper steps by any size other than the
        /// marshalled one.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        private struct PackedRecord
        {
            public int code;
            public long value;
        }

        [Fact]
        public void NativePtrToManagedArr_ReadsEachElementAtTheStructStride()
        {
            const int stride = 12; // int + long under Pack = 4
            IntPtr block = Marshal.AllocHGlobal(stride * 3);
            try
            {
                for (int i = 0; i < 3; i++)
                {
                    // Element i starts at 12 * i, with code i + 1 at offset 0 and value at offset
                    // 4. For example, the third element starts at byte 24, with 3 there and 3000
                    // at byte 28.
                    Marshal.WriteInt32(block, stride * i, i + 1);
                    Marshal.WriteInt64(block, stride * i + 4, (i + 1) * 1000L);
                }

                var records = APIModuleUtil.NativePtrToManagedArr<PackedRecord>(block, 3);

                Assert.Equal(new[] { 1, 2, 3 }, Array.ConvertAll(records, r => r.code));
                Assert.Equal(new[] { 1000L, 2000L, 3000L }, Array.ConvertAll(records, r => r.value));
                // A count of zero or a null pointer yields an empty array, not null.
                Assert.Empty(APIModuleUtil.NativePtrToManagedArr<PackedRecord>(block, 0));
                Assert.Empty(APIModuleUtil.NativePtrToManagedArr<PackedRecord>(IntPtr.Zero, 3));
            }
            finally
            {
                Marshal.FreeHGlobal(block);
            }
        }

        [Fact]
        public void NativePtrToManagedStr_ReadsToTheTerminatorOrTheGivenLength()
        {
            IntPtr uni = APIModuleUtil.ManagedStrToNativePtr("caldafen", true);
            IntPtr ansi = APIModuleUtil.ManagedStrToNativePtr("caldafen", false);
            try
            {
                Assert.Equal("caldafen", APIModuleUtil.NativePtrToManagedStr(uni, true));
                // The length limit counts characters in either encoding: 3 Unicode characters give
                // "cal", and 5 ANSI characters give "calda".
                Assert.Equal("cal", APIModuleUtil.NativePtrToManagedStr(uni, true, 3));
                Assert.Equal("caldafen", APIModuleUtil.NativePtrToManagedStr(ansi, false));
                Assert.Equal("calda", APIModuleUtil.NativePtrToManagedStr(ansi, false, 5));
                Assert.Equal(string.Empty, APIModuleUtil.NativePtrToManagedStr(IntPtr.Zero, true));
            }
            finally
            {
                APIModuleUtil.FreeNativePtrFromManagedData(uni);
                APIModuleUtil.FreeNativePtrFromManagedData(ansi);
            }
        }

        [Fact]
        public void NativePtrToManagedStrWithGetter_ReadsEmptyWhenTheGetterWritesNothing()
        {
            // A block of the same size, dirtied and freed, is what the allocator hands out next.
            IntPtr used = Marshal.AllocHGlobal(128);
            for (int i = 0; i < 128; i++)
            {
                Marshal.WriteByte(used, i, (byte)'x');
            }
            Marshal.FreeHGlobal(used);
            string managedStr = "old";

            // The getter returns 7 without writing anything. The helper passes that 7 back and
            // replaces "old" with an empty string rather than with leftover bytes.
            var result = APIModuleUtil.NativePtrToManagedStr(ref managedStr, (buffer, size) => 7, 64, true);

            Assert.Equal(7, result);
            Assert.Equal(string.Empty, managedStr);
        }

        [Fact]
        public void ManagedExceptionResults_CarryCode254AndTheExceptionTypeName()
        {
            var error = new InvalidOperationException("boom");

            // The method codes 27 and 30 are carried through unchanged. The exception message
            // holds the exception's full type name, not its message "boom", and the callback form
            // sets external_error to 0.
            var result = APIModuleUtil.CreateManagedExceptionV1("APIModule_NET", 27, error);
            var callbackResult = APIModuleUtil.CreateManagedCallbackResultV1("APIModule_NET", 30, error);

            Assert.Equal("APIModule_NET", result.sdk_name);
            Assert.Equal(27u, result.method_code);
            Assert.Equal((uint)API.ModuleCommonResultCode.MODULEAPI_MANAGED_EXCEPTION, result.result_code);
            Assert.Equal("System.InvalidOperationException", result.exception_message);
            Assert.False(result.IsSuccessful());
            Assert.Equal(30u, callbackResult.result.method_code);
            Assert.Equal("System.InvalidOperationException", callbackResult.error_message);
            Assert.Equal(0, callbackResult.external_error);
        }
    }
}
