/*
 * Lets managed code use a native IL2CPP class that implements ISaveFile. Save<T> passes a name and
 * a value to a native generic method, and Commit passes ES3Settings to a native method.
 * _cachedDiff reads and writes a native dictionary field directly at its offset in the object. The
 * static constructor must run before anything else, because it caches the class pointer and the
 * open generic Save handle. NativeMethodInfoStore<T> later closes that Save handle over each type
 * argument it is used with.
 */
using System;
using System.Runtime.CompilerServices;
using Il2CppInterop.Common.Attributes;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;

#nullable disable

namespace ST.Save.Frameworks_Drivers.EasySave3;

public class CachedSaveFile : Il2CppSystem.Object, ApplicationBusinessRules.ISaveFile
{
  private static readonly IntPtr NativeFieldInfoPtr__cachedDiff;
  /// <summary>
  /// Handle of the open generic Save definition; it is closed over T before it is invoked.
  /// </summary>
  private static readonly IntPtr NativeMethodInfoPtr_Save_Public_Virtual_Final_New_Void_String_T_0;
  private static readonly IntPtr NativeMethodInfoPtr_Commit_Public_Void_ES3Settings_0;
  private static readonly IntPtr NativeMethodInfoPtr__ctor_Public_Void_0;

  [CallerCount(0)]
  public virtual unsafe void Save<T>(string name, T t)
  {
    IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
    IL2CPP.ManagedException exc;
    // Two slots: the name first, then the value, in the native method's parameter order.
    IntPtr* args = stackalloc IntPtr[2];
    args[0] = IL2CPP.ManagedStringToIl2Cpp(name);
    // A string goes as a native string, a value type by its address, any other wrapper as its native object.
    args[1] = typeof (T) == typeof (string) ? IL2CPP.ManagedStringToIl2Cpp(t as string) : typeof (T).IsValueType ? (IntPtr) Unsafe.AsPointer(ref t) : IL2CPP.Il2CppObjectBaseToPtr(t as Il2CppObjectBase);
    // The method handle closed over T, made once per T.
    IL2CPP.il2cpp_runtime_invoke(CachedSaveFile.NativeMethodInfoStore<T>.Pointer, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**) args, out exc);
    Il2CppException.RaiseExceptionIfNecessary(exc);
  }

  [CallerCount(1)]
  [CachedScanResults(RefRangeStart = 886674, RefRangeEnd = 886675, XrefRangeStart = 886648, XrefRangeEnd = 886674, MetadataInitTokenRva = 0, MetadataInitFlagRva = 0)]
  public unsafe void Commit(ES3Settings settings)
  {
    IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
    IL2CPP.ManagedException exc;
    IntPtr* args = stackalloc IntPtr[1];
    args[0] = IL2CPP.Il2CppObjectBaseToPtr(settings);
    // Runs the native Commit on this object with the converted settings pointer, then rethrows any
    // native exception.
    IL2CPP.il2cpp_runtime_invoke(CachedSaveFile.NativeMethodInfoPtr_Commit_Public_Void_ES3Settings_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**) args, out exc);
    Il2CppException.RaiseExceptionIfNecessary(exc);
  }

  [CallerCount(0)]
  [CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 886675, XrefRangeEnd = 886684, MetadataInitTokenRva = 0, MetadataInitFlagRva = 0)]
  public unsafe CachedSaveFile()
    : this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<CachedSaveFile>.NativeClassPtr))
  {
    IL2CPP.ManagedException exc;
    // Runs the native constructor on the object that the chained constructor allocated.
    IL2CPP.il2cpp_runtime_invoke(CachedSaveFile.NativeMethodInfoPtr__ctor_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**) null, out exc);
    Il2CppException.RaiseExceptionIfNecessary(exc);
  }

  static CachedSaveFile()
  {
    IntPtr nativeClassPtr = IL2CPP.GetIl2CppClass("ST.Save.FrameworksAndDrivers.dll", "ST.Save.Frameworks_Drivers.EasySave3", nameof (CachedSaveFile));
    Il2CppClassPointerStore<CachedSaveFile>.NativeClassPtr = nativeClassPtr;
    // Class initialisation comes after the pointer is stored and before the field and method
    // lookups that read it.
    IL2CPP.il2cpp_runtime_class_init(nativeClassPtr);
    CachedSaveFile.NativeFieldInfoPtr__cachedDiff = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<CachedSaveFile>.NativeClassPtr, nameof (_cachedDiff));
    CachedSaveFile.NativeMethodInfoPtr_Save_Public_Virtual_Final_New_Void_String_T_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<CachedSaveFile>.NativeClassPtr, 100663379U);
    CachedSaveFile.NativeMethodInfoPtr_Commit_Public_Void_ES3Settings_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<CachedSaveFile>.NativeClassPtr, 100663380U);
    CachedSaveFile.NativeMethodInfoPtr__ctor_Public_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<CachedSaveFile>.NativeClassPtr, 100663381U);
  }

  /// <summary>
  /// Wraps an existing native object without allocating one or running its constructor.
  /// </summary>
  public CachedSaveFile(IntPtr pointer)
    : base(pointer)
  {
  }

  public unsafe Il2CppSystem.Collections.Generic.Dictionary<string, Il2CppSystem.Object> _cachedDiff
  {
    get
    {
      // The field's address is the object's native address plus the offset that the runtime
      // reports for _cachedDiff.
      IntPtr num1 = IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int) IL2CPP.il2cpp_field_get_offset(CachedSaveFile.NativeFieldInfoPtr__cachedDiff);
      IntPtr num2 = *(IntPtr*) num1;
      // A zero pointer reads as null; otherwise each get returns a new wrapper over the same
      // native dictionary, so two reads give distinct wrappers that share one dictionary.
      return num2 == IntPtr.Zero ? null : new Il2CppSystem.Collections.Generic.Dictionary<string, Il2CppSystem.Object>(num2);
    }
    set
    {
      IntPtr num = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
      // The write barrier tells the native garbage collector about the new reference; a null value
      // stores zero and clears the field.
      IL2CPP.il2cpp_gc_wbarrier_set_field(num, num + (int) IL2CPP.il2cpp_field_get_offset(CachedSaveFile.NativeFieldInfoPtr__cachedDiff), IL2CPP.Il2CppObjectBaseToPtr(value));
    }
  }

  /// <summary>
  /// Holds one closed method handle per type argument; .NET initialises the static field the first
  /// time a given T is used, so the closing happens once per type.
  /// </summary>
  private sealed class NativeMethodInfoStore<T>
  {
    /// <summary>
    /// The open method is turned into a reflection MethodInfo, closed with the native Type for T
    /// taken from T's class pointer, and turned back into a method handle that
    /// il2cpp_runtime_invoke can call.
    /// </summary>
    internal static IntPtr Pointer = IL2CPP.il2cpp_method_get_from_reflection(IL2CPP.Il2CppObjectBaseToPtrNotNull(new Il2CppSystem.Reflection.MethodInfo(IL2CPP.il2cpp_method_get_object(CachedSaveFile.NativeMethodInfoPtr_Save_Public_Virtual_Final_New_Void_String_T_0, Il2CppClassPointerStore<CachedSaveFile>.NativeClassPtr)).MakeGenericMethod(new Il2CppReferenceArray<Il2CppSystem.Type>(new Il2CppSystem.Type[1]
    {
      Il2CppSystem.Type.internal_from_handle(IL2CPP.il2cpp_class_get_type(Il2CppClassPointerStore<T>.NativeClassPtr))
    }))));
  }
}
