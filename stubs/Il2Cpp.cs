// Stand-in for Il2CppInterop (Common.Attributes, Runtime, InteropTypes, InteropTypes.Arrays) and for the game's
// IL2CPP runtime, which is not rebuilt. A small managed runtime: classes are found by assembly, namespace and
// name; field and method handles are looked up on them; an object is a zeroed block of unmanaged memory (class
// pointer, then a slot for each field); strings, boxes and static fields live there for real. The host gives each
// native method its body (SetNativeBody); a method without a body does nothing and returns null.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Il2CppInterop.Runtime.InteropTypes;

namespace Il2CppInterop.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public class CallerCountAttribute : Attribute
    {
        /// <summary>
        /// The count is dropped here, while Il2CppInterop's attribute keeps it in a Count field.
        /// </summary>
        public CallerCountAttribute(int count) { }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public class CachedScanResultsAttribute : Attribute
    {
        public int RefRangeStart, RefRangeEnd, XrefRangeStart, XrefRangeEnd;
        public long MetadataInitTokenRva, MetadataInitFlagRva;
    }
}

namespace Il2CppInterop.Runtime.InteropTypes
{
    public class Il2CppObjectBase
    {
        /// <summary>
        /// Only the pointer is kept here; Il2CppInterop's base class also holds a GC handle on the
        /// native object.
        /// </summary>
        public Il2CppObjectBase(IntPtr pointer) { Pointer = pointer; }

        public IntPtr Pointer { get; }
    }
}

namespace Il2CppInterop.Runtime.InteropTypes.Arrays
{
    public class Il2CppReferenceArray<T> where T : Il2CppObjectBase
    {
        /// <summary>
        /// The items stay a managed array here, whereas Il2CppInterop allocates a native array and
        /// copies them into it.
        /// </summary>
        public Il2CppReferenceArray(T[] items) { Items = items; }

        public T[] Items { get; }
    }
}

namespace Il2CppInterop.Runtime
{
    /// <summary>The game's body of one native method: the method handle, the instance (zero when static) and the
    /// argument pointers. It returns the result object, or zero.</summary>
    public unsafe delegate IntPtr NativeBody(IntPtr method, IntPtr obj, IntPtr* args);

    public static class Il2CppClassPointerStore<T>
    {
        public static IntPtr NativeClassPtr;

        static Il2CppClassPointerStore()
        {
            // Wrappers set their own class; the managed types that the runtime shares (string, int, ...) are found
            // by their own names.
            if (!typeof(Il2CppObjectBase).IsAssignableFrom(typeof(T)))
            {
                NativeClassPtr = IL2CPP.GetIl2CppClass("mscorlib.dll", typeof(T).Namespace, typeof(T).Name, typeof(T).IsValueType ? Unsafe.SizeOf<T>() : 0);
            }
        }
    }

    public class Il2CppException : Exception
    {
        public unsafe Il2CppException(IntPtr exception) : base(IL2CPP.Il2CppStringToManaged(*(IntPtr*)(exception + IntPtr.Size))) { }

        public static void RaiseExceptionIfNecessary(IntPtr returnedException)
        {
            if (returnedException != IntPtr.Zero)
            {
                throw new Il2CppException(returnedException);
            }
        }
    }

    public static unsafe class IL2CPP
    {
        public readonly struct ManagedException
        {
            public ManagedException(IntPtr pointer) { Pointer = pointer; }

            public IntPtr Pointer { get; }

            public static implicit operator IntPtr(ManagedException exception) => exception.Pointer;
        }

        sealed class Class
        {
            public int ValueSize;
            public readonly Dictionary<string, IntPtr> Fields = new Dictionary<string, IntPtr>();
            public readonly Dictionary<uint, IntPtr> Methods = new Dictionary<uint, IntPtr>();
        }

        sealed class Field
        {
            public int Offset;
            public IntPtr StaticValue;
        }

        sealed class Method
        {
            public NativeBody Body;
            public IntPtr Definition, GenericArgument;
            public readonly Dictionary<IntPtr, IntPtr> Instances = new Dictionary<IntPtr, IntPtr>();
        }

        static readonly object Sync = new object();
        static readonly Dictionary<string, IntPtr> Classes = new Dictionary<string, IntPtr>();

        static IntPtr NewHandle(object target) => GCHandle.ToIntPtr(GCHandle.Alloc(target));

        static T Target<T>(IntPtr handle) => (T)GCHandle.FromIntPtr(handle).Target;

        public static IntPtr GetIl2CppClass(string assemblyName, string namespaze, string className) => GetIl2CppClass(assemblyName, namespaze, className, 0);

        internal static IntPtr GetIl2CppClass(string assemblyName, string namespaze, string className, int valueSize)
        {
            lock (Sync)
            {
                string name = assemblyName + "/" + namespaze + "." + className;
                // Any name gets a class here, whereas Il2CppInterop returns zero for a class the
                // runtime does not have.
                if (!Classes.TryGetValue(name, out IntPtr klass))
                {
                    Classes[name] = klass = NewHandle(new Class { ValueSize = valueSize });
                }
                return klass;
            }
        }

        /// <summary>The game's static initialisers are the host's part: it sets static values before use.</summary>
        public static void il2cpp_runtime_class_init(IntPtr klass) { }

        public static bool il2cpp_class_is_valuetype(IntPtr klass) => Target<Class>(klass).ValueSize > 0;

        /// <summary>
        /// The class handle doubles as its type here, whereas IL2CPP returns a separate type
        /// structure.
        /// </summary>
        public static IntPtr il2cpp_class_get_type(IntPtr klass) => klass;

        public static IntPtr GetIl2CppField(IntPtr klass, string fieldName)
        {
            Class c = Target<Class>(klass);
            lock (Sync)
            {
                // A field name not seen before gets a new slot here, whereas Il2CppInterop returns
                // zero for a missing field.
                if (!c.Fields.TryGetValue(fieldName, out IntPtr field))
                {
                    c.Fields[fieldName] = field = NewHandle(new Field { Offset = (c.Fields.Count + 1) * IntPtr.Size });
                }
                return field;
            }
        }

        public static uint il2cpp_field_get_offset(IntPtr field) => (uint)Target<Field>(field).Offset;

        public static void il2cpp_field_static_get_value(IntPtr field, void* value) => *(IntPtr*)value = Target<Field>(field).StaticValue;

        /// <summary>
        /// The pointer itself is kept here, whereas IL2CPP copies the field's value from the memory
        /// it points to.
        /// </summary>
        public static void il2cpp_field_static_set_value(IntPtr field, void* value) => Target<Field>(field).StaticValue = (IntPtr)value;

        public static IntPtr GetIl2CppMethodByToken(IntPtr klass, uint token)
        {
            Class c = Target<Class>(klass);
            lock (Sync)
            {
                // An unknown token gets a new method here, whereas Il2CppInterop returns zero for
                // it.
                if (!c.Methods.TryGetValue(token, out IntPtr method))
                {
                    c.Methods[token] = method = NewHandle(new Method());
                }
                return method;
            }
        }

        public static void SetNativeBody(IntPtr method, NativeBody body) => Target<Method>(method).Body = body;

        /// <summary>The class that a generic method handle was made for (zero for a plain method).</summary>
        public static IntPtr GetGenericArgument(IntPtr method) => Target<Method>(method).GenericArgument;

        internal static IntPtr MakeGenericMethod(IntPtr definition, IntPtr argumentClass)
        {
            Method d = Target<Method>(definition);
            lock (Sync)
            {
                if (!d.Instances.TryGetValue(argumentClass, out IntPtr method))
                {
                    d.Instances[argumentClass] = method = NewHandle(new Method { Definition = definition, GenericArgument = argumentClass });
                }
                return method;
            }
        }

        public static IntPtr il2cpp_method_get_object(IntPtr method, IntPtr refclass) => NewObjectHolding("System.Reflection", "MethodInfo", method);

        public static IntPtr il2cpp_method_get_from_reflection(IntPtr methodObject) => *(IntPtr*)(methodObject + IntPtr.Size);

        /// <summary>A runtime object (reflection object, type, exception) whose one slot holds a handle or pointer.</summary>
        internal static IntPtr NewObjectHolding(string namespaze, string className, IntPtr value)
        {
            IntPtr obj = Allocate(GetIl2CppClass("mscorlib.dll", namespaze, className), IntPtr.Size);
            *(IntPtr*)(obj + IntPtr.Size) = value;
            return obj;
        }

        static IntPtr Allocate(IntPtr klass, int size)
        {
            IntPtr obj = (IntPtr)NativeMemory.AllocZeroed((nuint)(IntPtr.Size + size));
            *(IntPtr*)obj = klass;
            return obj;
        }

        public static IntPtr il2cpp_object_new(IntPtr klass) => Allocate(klass, Target<Class>(klass).Fields.Count * IntPtr.Size);

        public static IntPtr il2cpp_object_get_class(IntPtr obj) => *(IntPtr*)obj;

        public static IntPtr il2cpp_value_box(IntPtr klass, IntPtr data)
        {
            int size = Target<Class>(klass).ValueSize;
            IntPtr obj = Allocate(klass, size);
            Buffer.MemoryCopy((void*)data, (void*)(obj + IntPtr.Size), size, size);
            return obj;
        }

        public static IntPtr il2cpp_object_unbox(IntPtr obj) => obj + IntPtr.Size;

        /// <summary>
        /// This is a plain store, with none of the garbage collector's write barrier that IL2CPP
        /// applies.
        /// </summary>
        public static void il2cpp_gc_wbarrier_set_field(IntPtr obj, IntPtr targetAddress, IntPtr value) => *(IntPtr*)targetAddress = value;

        public static IntPtr ManagedStringToIl2Cpp(string str)
        {
            if (str == null)
            {
                return IntPtr.Zero;
            }
            IntPtr obj = Allocate(Il2CppClassPointerStore<string>.NativeClassPtr, sizeof(int) + 2 * str.Length);
            *(int*)(obj + IntPtr.Size) = str.Length;
            fixed (char* chars = str)
            {
                Buffer.MemoryCopy(chars, (void*)(obj + IntPtr.Size + sizeof(int)), 2 * str.Length, 2 * str.Length);
            }
            return obj;
        }

        public static string Il2CppStringToManaged(IntPtr il2CppString) =>
            il2CppString == IntPtr.Zero ? null : new string((char*)(il2CppString + IntPtr.Size + sizeof(int)), 0, *(int*)(il2CppString + IntPtr.Size));

        public static IntPtr Il2CppObjectBaseToPtr(Il2CppObjectBase obj) => obj?.Pointer ?? IntPtr.Zero;

        public static IntPtr Il2CppObjectBaseToPtrNotNull(Il2CppObjectBase obj)
        {
            IntPtr pointer = Il2CppObjectBaseToPtr(obj);
            return pointer != IntPtr.Zero ? pointer : throw new NullReferenceException("No native IL2CPP object is behind this wrapper.");
        }

        /// <summary>Runs the body that the host gave the method (or its generic definition). An exception thrown
        /// there comes back through exc as a native exception object.</summary>
        public static IntPtr il2cpp_runtime_invoke(IntPtr method, IntPtr obj, void** param, out IntPtr exc)
        {
            exc = IntPtr.Zero;
            Method m = Target<Method>(method);
            NativeBody body = m.Body ?? (m.Definition != IntPtr.Zero ? Target<Method>(m.Definition).Body : null);
            try
            {
                return body == null ? IntPtr.Zero : body(method, obj, (IntPtr*)param);
            }
            catch (Exception e)
            {
                exc = NewObjectHolding("System", "Exception", ManagedStringToIl2Cpp(e.Message));
                return IntPtr.Zero;
            }
        }

        public static IntPtr il2cpp_runtime_invoke(IntPtr method, IntPtr obj, void** param, out ManagedException exc)
        {
            IntPtr result = il2cpp_runtime_invoke(method, obj, param, out IntPtr exception);
            exc = new ManagedException(exception);
            return result;
        }
    }
}
