/*
 * Tests the callback bookkeeping in APIModuleCommon: lookups in a CallbackContainer by id and
 * delegate type, the self-registration of V1 callback wrappers in the static container, and the
 * wrap of the callback id generator. Two tests build their own container, add wrappers by hand and
 * dispose them in finally. Two others use the shared static container and check what is in it
 * after creating and disposing wrappers. The generator test rewrites a private static field by
 * reflection and restores it, which the assembly-wide ban on parallel tests protects.
 */
using System;
using System.Reflection;
using Caldafen.PCClient;
using Caldafen.PCSDK;
using Caldafen.PCSDK.Interop;
using Xunit;

// The native module is one state per process, and the callback registry is static: no test runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace APIModule_NET.Tests
{
    public class APIModuleCommonTests
    {
        [Fact]
        public void Find_MatchesIdAndDelegateType()
        {
            // Creating a wrapper also registers it in the static container, as a later test shows.
            // Disposing it in finally keeps that shared container from growing.
            var container = new APIModuleCommon.CallbackContainer();
            var initWrapper = new APIModuleInteropV1.OnAPIInitializeFinishedWrapper(result => { });
            container.Add(initWrapper);
            try
            {
                // Find must match both the id and the delegate type: the same id under
                // OnGameCheckerFinished finds nothing, and neither does the Invalid id.
                Assert.Same(initWrapper, container.Find<API.OnAPIInitializeFinished>(initWrapper.CallerIdentifier));
                Assert.Null(container.Find<API.OnGameCheckerFinished>(initWrapper.CallerIdentifier));
                Assert.Null(container.Find<API.OnAPIInitializeFinished>(APIModuleCommon.CallbackId.Invalid));
            }
            finally
            {
                initWrapper.Dispose();
            }
        }

        [Fact]
        public void FindCallbacksAndRemoveByType_TouchOnlyThatDelegateType()
        {
            var container = new APIModuleCommon.CallbackContainer();
            var first = new APIModuleInteropV1.OnAPIInitializeFinishedWrapper(result => { });
            var second = new APIModuleInteropV1.OnAPIInitializeFinishedWrapper(result => { });
            var checker = new APIModuleInteropV1.OnGameCheckerFinishedWrapper((result, checkerResult) => { });
            container.Add(first);
            container.Add(second);
            container.Add(checker);
            try
            {
                Assert.Equal(2, container.FindCallbacks<API.OnAPIInitializeFinished>().Length);

                // Removes both initialize wrappers and leaves the checker, so the 3 entries become
                // 1.
                container.RemoveByType<API.OnAPIInitializeFinished>();

                Assert.Equal(1, container.Size());
                Assert.Empty(container.FindCallbacks<API.OnAPIInitializeFinished>());
                Assert.Same(checker, container.Find<API.OnGameCheckerFinished>(checker.CallerIdentifier));
            }
            finally
            {
                first.Dispose();
                second.Dispose();
                checker.Dispose();
            }
        }

        [Fact]
        public void Wrapper_RegistersOnCreationAndDisposeUnregistersOnce()
        {
            var wrapper = new APIModuleInteropV1.OnGameCheckerFinishedWrapper((result, checkerResult) => { });
            var container = APIModuleCommon.ICallbackObject.callbackContainer;
            Assert.Same(wrapper, container.Find<API.OnGameCheckerFinished>(wrapper.CallerIdentifier));

            // A second Dispose must not throw; the id is already gone after the first.
            wrapper.Dispose();
            wrapper.Dispose();

            Assert.Null(container.Find<API.OnGameCheckerFinished>(wrapper.CallerIdentifier));
        }

        [Fact]
        public void Wrappers_OnManyThreadsAtOnce_EachRegistersAndUnregisters()
        {
            var container = APIModuleCommon.ICallbackObject.callbackContainer;
            int before = container.Size();

            // 8 workers each create and dispose 100000 wrappers, giving 800000 register and
            // unregister pairs racing on one static container. An equal Size at the end shows no
            // entry was lost or left behind.
            System.Threading.Tasks.Parallel.For(0, 8, worker =>
            {
                for (int i = 0; i < 100000; i++)
                {
                    var wrapper = new APIModuleInteropV1.OnGameCheckerFinishedWrapper((result, checkerResult) => { });
                    Assert.Same(wrapper, container.Find<API.OnGameCheckerFinished>(wrapper.CallerIdentifier));
                    wrapper.Dispose();
                }
            });

            Assert.Equal(before, container.Size());
        }

        [Fact]
        public void Generator_WrapsToOneAndNeverHandsOutInvalid()
        {
            // _next is the private static counter behind Generator.Next.
            var next = typeof(APIModuleCommon.CallbackId.Generator).GetField("_next", BindingFlags.NonPublic | BindingFlags.Static);
            var saved = (long)next.GetValue(null);
            // With the counter at long.MaxValue - 1, the first Next returns that value. The second
            // call wraps around to 1 instead of overflowing, and the result still counts as valid.
            next.SetValue(null, long.MaxValue - 1);
            try
            {
                Assert.Equal(new IntPtr(long.MaxValue - 1), APIModuleCommon.CallbackId.Generator.Next().ToIntPtr());

                var wrapped = APIModuleCommon.CallbackId.Generator.Next();

                Assert.True(wrapped.IsValid);
                Assert.Equal(new IntPtr(1), wrapped.ToIntPtr());
            }
            finally
            {
                // Restoring the saved counter lets ids in later tests continue from where they
                // were.
                next.SetValue(null, saved);
            }
        }
    }
}
