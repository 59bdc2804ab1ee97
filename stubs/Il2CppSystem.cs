// Stand-in for the game's Il2CppSystem wrappers (Object, Type, Reflection.MethodInfo,
// Collections.Generic.Dictionary) over the IL2CPP stand-in runtime in Il2Cpp.cs.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;

namespace Il2CppSystem
{
    public class Object : Il2CppObjectBase
    {
        public Object(IntPtr pointer) : base(pointer) { }
    }

    public class Type : Object
    {
        public Type(IntPtr pointer) : base(pointer) { }

        public static Type internal_from_handle(IntPtr handle) => new Type(IL2CPP.NewObjectHolding("System", "Type", handle));
    }
}

namespace Il2CppSystem.Reflection
{
    public class MethodInfo : Object
    {
        public MethodInfo(IntPtr pointer) : base(pointer) { }

        /// <summary>
        /// Only the first type argument is used, unlike the interop wrapper, which passes the whole
        /// array to native code.
        /// </summary>
        public unsafe MethodInfo MakeGenericMethod(Il2CppReferenceArray<Type> typeArguments)
        {
            IntPtr argumentClass = *(IntPtr*)(typeArguments.Items[0].Pointer + IntPtr.Size);
            IntPtr method = IL2CPP.MakeGenericMethod(IL2CPP.il2cpp_method_get_from_reflection(Pointer), argumentClass);
            return new MethodInfo(IL2CPP.il2cpp_method_get_object(method, IntPtr.Zero));
        }
    }
}

namespace Il2CppSystem.Collections.Generic
{
    /// <summary>A native dictionary object; its entries are kept beside it, by its pointer.</summary>
    public class Dictionary<TKey, TValue> : Object, IEnumerable<KeyValuePair<TKey, TValue>>
    {
        /// <summary>
        /// Entries live in this managed table by pointer, so native code never sees them, unlike
        /// the interop dictionary.
        /// </summary>
        static readonly ConcurrentDictionary<IntPtr, ConcurrentDictionary<TKey, TValue>> Tables = new ConcurrentDictionary<IntPtr, ConcurrentDictionary<TKey, TValue>>();

        public Dictionary() : base(IL2CPP.il2cpp_object_new(IL2CPP.GetIl2CppClass("mscorlib.dll", "System.Collections.Generic", "Dictionary`2"))) { }

        public Dictionary(IntPtr pointer) : base(pointer) { }

        ConcurrentDictionary<TKey, TValue> Entries => Tables.GetOrAdd(Pointer, _ => new ConcurrentDictionary<TKey, TValue>());

        public TValue this[TKey key]
        {
            get => Entries[key];
            set => Entries[key] = value;
        }

        public int Count => Entries.Count;

        public bool TryGetValue(TKey key, out TValue value) => Entries.TryGetValue(key, out value);

        public void Clear() => Entries.Clear();

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() => Entries.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
