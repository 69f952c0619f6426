/*
 * Runs managed work with exceptions turned into result messages, and keeps a process-wide registry
 * of callback wrappers keyed by pointer-sized ids. Creating any ICallbackObject draws the next
 * CallbackId from a locked sequential generator and registers the object in one static container
 * before the derived constructor runs. Dispose on a wrapper removes it again. Because the id is an
 * IntPtr underneath, it can be handed across a native boundary and later used to look the wrapper
 * up, either by id with Find or by delegate type with FindCallbacks. The container is concurrent,
 * so registration and removal may happen on different threads.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;


namespace Caldafen.PCSDK
{
    internal static class APIModuleCommon
    {
        /// <summary>
        /// Any exception from the task is swallowed; only its message is written into the nested
        /// result of the caller's variable, and the other fields keep whatever they held.
        /// </summary>
        public static void TryCatchExecute(Action task, ref Caldafen.PCClient.API.ModuleAPICallbackResult callbackResult)
        {
            try
            {
                task();
            }
            catch (Exception e)
            {
                callbackResult.result.exception_message = e.Message;
            }
        }

        /// <summary>
        /// Here the result is replaced rather than edited: WithManagedExceptionMsg returns a value
        /// that is written back through ref, which is how the caller's variable receives it.
        /// </summary>
        public static void TryCatchExecute(Action task, ref V3.APIModule.IModuleAPICallbackResult callbackResult)
        {
            try
            {
                task();
            }
            catch (Exception e)
            {
                callbackResult = callbackResult.WithManagedExceptionMsg(e.Message);
            }
        }

        private static int counter = 0;

        public static void DebugLog(string message)
        {
        }

        [AttributeUsage(AttributeTargets.Method)]
        internal class MonoPInvokeCallbackAttribute : Attribute
        {
            /// <summary>
            /// The type argument is discarded; the attribute carries no data and only marks the
            /// methods it is placed on.
            /// </summary>
            public MonoPInvokeCallbackAttribute(Type type) { }
        }


        /// <summary>
        /// Compared and hashed by its raw pointer value, which lets it serve as a dictionary key
        /// and pass through native code as an IntPtr.
        /// </summary>
        public readonly struct CallbackId : IEquatable<CallbackId>
        {
            private readonly IntPtr _value;

            private CallbackId(IntPtr value)
            {
                _value = value;
            }

            /// <summary>
            /// Zero is reserved as the invalid id; the generator starts at 1 and resets to 1, so it
            /// never hands out zero.
            /// </summary>
            public bool IsValid => _value != IntPtr.Zero;

            public static CallbackId Invalid => new CallbackId(IntPtr.Zero);

            public IntPtr ToIntPtr()
            {
                return _value;
            }

            public static CallbackId FromIntPtr(IntPtr ptr)
            {
                return new CallbackId(ptr);
            }

            public static explicit operator IntPtr(CallbackId id)
            {
                return id._value;
            }

            public static explicit operator CallbackId(IntPtr ptr)
            {
                return new CallbackId(ptr);
            }

            public bool Equals(CallbackId other)
            {
                return _value == other._value;
            }

            public override bool Equals(object obj)
            {
                return obj is CallbackId && Equals((CallbackId)obj);
            }

            public override int GetHashCode()
            {
                return _value.GetHashCode();
            }

            public static bool operator ==(CallbackId lhs, CallbackId rhs)
            {
                return lhs._value == rhs._value;
            }

            public static bool operator !=(CallbackId lhs, CallbackId rhs)
            {
                return lhs._value != rhs._value;
            }

            public override string ToString()
            {
                // Formats the pointer value in hex, so id 26 prints as CallbackId(0x1A).
                return $"CallbackId(0x{_value:X})";
            }

            internal static class Generator
            {
                /// <summary>
                /// Returns the current counter and advances it under the lock, so concurrent
                /// constructors get distinct ids until the counter wraps.
                /// </summary>
                public static CallbackId Next()
                {
                    lock (_lock)
                    {
                        long id = _next;
                        _next++;

                        bool is64Bit = System.IntPtr.Size == sizeof(long);

                        // On 32-bit the counter is kept within int range so the IntPtr can hold
                        // it: when id is int.MaxValue, _next becomes int.MaxValue + 1, exceeds the
                        // bound and resets to 1, so ids run from 1 to int.MaxValue.
                        if(!is64Bit)
                        {
                            if(_next > int.MaxValue)
                            {
                                _next = 1;
                            }
                        }
                        else
                        {
                            // On 64-bit the reset happens one step earlier, so ids run from 1 to
                            // long.MaxValue - 1 and the increment never overflows.
                            if (_next == long.MaxValue)
                            {
                                _next = 1;
                            }
                        }
                        
                        return new CallbackId(new IntPtr(id));
                    }
                }

                /// <summary>
                /// Shared by all callers and only touched while _lock is held.
                /// </summary>
                private static long               _next = 1;
                private static readonly object    _lock = new object();
            }
        }

        /// <summary>
        /// callback wrappers(context)를 보관하고 있는 컨테이너
        /// </summary>
        internal class CallbackContainer
        {
            /// <summary>
            /// IDictionary.Add throws on a duplicate ID, which can happen only if the generator has
            /// wrapped while an older wrapper is still registered.
            /// </summary>
            public void Add(ICallbackObject obj)
            {
                ((IDictionary<CallbackId, ICallbackObject>)callbackDict).Add(obj.CallerIdentifier, obj);
            }

            public void Remove(CallbackId id)
            {
                // An unknown id is a no-op, so removing the same id twice does no harm.
                callbackDict.TryRemove(id, out _);
            }

            /// <summary>
            /// ICallbackWrapper{T}를 찾아 반환한다.
            /// </summary>
            /// <typeparam name="TManagedCallback">callback wrapper</typeparam>
            public ICallbackWrapper<TManagedCallback> Find<TManagedCallback>(CallbackId id) where TManagedCallback : Delegate
            {
                // Returns null both when the id is absent and when the stored object is not a
                // wrapper of TManagedCallback.
                if(callbackDict.TryGetValue(id, out ICallbackObject callbackObj))
                {
                    return (callbackObj as ICallbackWrapper<TManagedCallback>);
                }

                return null;
            }

            /// <summary>
            /// 컨테이너에 보관중인 콜백을 검색한다.
            /// </summary>
            public ICallbackWrapper<TManagedCallback>[] FindCallbacks<TManagedCallback>() where TManagedCallback : Delegate
            {
                List<ICallbackWrapper<TManagedCallback>>  callbackList = new List<ICallbackWrapper<TManagedCallback>>();

                // Values is a snapshot, so objects added or removed during the loop don't disturb
                // it; matching is by the exact runtime delegate type.
                foreach (var callback in callbackDict.Values)
                {
                    if(callback.GetManagedCallbackType() == typeof(TManagedCallback))
                    {
                        callbackList.Add(callback as ICallbackWrapper<TManagedCallback>);
                    }
                }

                return callbackList.ToArray();
            }

            /// <summary>
            /// 컨테이너에 등록된 콜백을 타입으로 식별해 제거한다. 
            /// 개별 콜백을 제거할 수 없는 콜백에서 관리해야 할 경우 사용하면 좋다.
            /// </summary>
            public void RemoveByType<TManagedCallback>() where TManagedCallback : Delegate
            {
                // Matches are collected first, then removed by ID.
                var callbacks = FindCallbacks<TManagedCallback>();

                foreach (var callback in callbacks)
                {
                    // TryRemove tolerates an entry that another thread already removed between the
                    // search and this call.
                    callbackDict.TryRemove(callback.CallerIdentifier, out _);
                }
            }

            public void Clear()
            {
                callbackDict.Clear();
            }

            public int Size()
            {
                return callbackDict.Count;
            }

            /// <summary>
            /// Concurrent: Add and Remove run from constructors and Dispose on any thread.
            /// </summary>
            private readonly ConcurrentDictionary<CallbackId, ICallbackObject> callbackDict = new ConcurrentDictionary<CallbackId, ICallbackObject>();
        }

        /// <summary>
        /// 메모리상에 등록한 callback object 추상화 클래스
        /// </summary>
        internal abstract class ICallbackObject : IDisposable
        {
            public CallbackId              CallerIdentifier { get; protected set; }
            /// <summary>
            /// One static container shared by all callback objects of every delegate type.
            /// </summary>
            public static readonly CallbackContainer callbackContainer = new CallbackContainer();

            public ICallbackObject()
            {
                // The base constructor runs before the derived one, so the object is registered
                // and findable before a wrapper has assigned its ManagedCallback.
                CallerIdentifier = CallbackId.Generator.Next();
                callbackContainer.Add(this);
            }

            public abstract void         Dispose();
            public abstract Type         GetManagedCallbackType();
        }

        /// <summary>
        /// managedCallback과 생성된 CallbacID 
        /// </summary>
        internal class ICallbackWrapper<TManagedCallback> : ICallbackObject where TManagedCallback : Delegate
        {
            public ICallbackWrapper(TManagedCallback managedCallback)
            {
                ManagedCallback = managedCallback;
            }

            /// <summary>
            /// Only unregisters the wrapper; the delegate stays referenced by this object.
            /// </summary>
            public override void Dispose()
            {
                callbackContainer.Remove(CallerIdentifier);
            }

            public override Type GetManagedCallbackType()
            {
                // Used by FindCallbacks for type matching; a wrapper made with a null delegate
                // throws NullReferenceException here.
                return ManagedCallback.GetType();
            }

            public TManagedCallback ManagedCallback { get; private set; }
        }



        /// <summary>
        /// Implemented by a type that can produce a Managed value from itself.
        /// </summary>
        public interface IFromCpp<Managed>
        {
            Managed ToExtern();
        }

        /// <summary>
        /// Converts a Managed value into a Native one; the implementing type is separate from both.
        /// </summary>
        public interface IToCpp<Native, Managed>
        {
            Native ToNative(Managed externStruct);
        }
    }
}
