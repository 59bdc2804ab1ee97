/*
 * Lets managed code call a native IL2CPP class that handles backups of save data. Each method
 * turns its arguments into native pointers and runs the matching native method through
 * il2cpp_runtime_invoke. It then rethrows any native exception as a managed one and, for the two
 * bool methods, unboxes the result. The static constructor must finish first, because it finds and
 * initialises the native class and caches every handle the members use. SAVE_COMPLETED_MARK copies
 * a native static string field to or from a managed string on each access.
 */
using System;
using System.Runtime.CompilerServices;
using Il2CppInterop.Common.Attributes;
using Il2CppInterop.Runtime;

#nullable disable

namespace ST.Save.Frameworks_Drivers.EasySave3;

public class BackUpSaver : Il2CppSystem.Object
{
  /// <summary>
  /// Handle of the native static field behind SAVE_COMPLETED_MARK, resolved by name in the static
  /// constructor.
  /// </summary>
  private static readonly IntPtr NativeFieldInfoPtr_SAVE_COMPLETED_MARK;
  private static readonly IntPtr NativeMethodInfoPtr_RestoreOrNothing_Public_Boolean_ES3Settings_0;
  private static readonly IntPtr NativeMethodInfoPtr_NeedRestoreBackUp_Private_Static_Boolean_ES3Settings_0;
  private static readonly IntPtr NativeMethodInfoPtr_BeginSave_Public_Virtual_Final_New_Void_String_0;
  private static readonly IntPtr NativeMethodInfoPtr_EndSave_Public_Virtual_Final_New_Void_String_0;
  private static readonly IntPtr NativeMethodInfoPtr__ctor_Public_Void_0;

  [CallerCount(0)]
  [CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 886620, XrefRangeEnd = 886625, MetadataInitTokenRva = 0, MetadataInitFlagRva = 0)]
  public unsafe bool RestoreOrNothing(ES3Settings settings)
  {
    // Checks up front that this wrapper points at a native object; the pointer is fetched again
    // for the invoke itself.
    IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
    IL2CPP.ManagedException exc;
    IntPtr* args = stackalloc IntPtr[1];
    // A null settings becomes a zero pointer, so the native method receives null rather than
    // failing here.
    args[0] = IL2CPP.Il2CppObjectBaseToPtr(settings);
    // A bool result comes back boxed, so the return is a pointer to a native object, not the value
    // itself.
    IntPtr num = IL2CPP.il2cpp_runtime_invoke(BackUpSaver.NativeMethodInfoPtr_RestoreOrNothing_Public_Boolean_ES3Settings_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**) args, out exc);
    Il2CppException.RaiseExceptionIfNecessary(exc);
    // Unboxing gives the address of the value inside the boxed object; reading it as bool yields
    // the result.
    return *(bool*) IL2CPP.il2cpp_object_unbox(num);
  }

  [CallerCount(0)]
  [CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 886625, XrefRangeEnd = 886628, MetadataInitTokenRva = 0, MetadataInitFlagRva = 0)]
  public static unsafe bool NeedRestoreBackUp(ES3Settings settings)
  {
    IL2CPP.ManagedException exc;
    IntPtr* args = stackalloc IntPtr[1];
    args[0] = IL2CPP.Il2CppObjectBaseToPtr(settings);
    // A static method has no instance, so IntPtr.Zero takes the place of the object pointer.
    IntPtr num = IL2CPP.il2cpp_runtime_invoke(BackUpSaver.NativeMethodInfoPtr_NeedRestoreBackUp_Private_Static_Boolean_ES3Settings_0, IntPtr.Zero, (void**) args, out exc);
    Il2CppException.RaiseExceptionIfNecessary(exc);
    return *(bool*) IL2CPP.il2cpp_object_unbox(num);
  }

  [CallerCount(0)]
  [CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 886628, XrefRangeEnd = 886631, MetadataInitTokenRva = 0, MetadataInitFlagRva = 0)]
  public virtual unsafe void BeginSave(string saveFilePath)
  {
    IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
    IL2CPP.ManagedException exc;
    IntPtr* args = stackalloc IntPtr[1];
    // The path is copied into a new native string for the call; a null path is passed as a zero
    // pointer.
    args[0] = IL2CPP.ManagedStringToIl2Cpp(saveFilePath);
    IL2CPP.il2cpp_runtime_invoke(BackUpSaver.NativeMethodInfoPtr_BeginSave_Public_Virtual_Final_New_Void_String_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**) args, out exc);
    Il2CppException.RaiseExceptionIfNecessary(exc);
  }

  [CallerCount(0)]
  [CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 886631, XrefRangeEnd = 886636, MetadataInitTokenRva = 0, MetadataInitFlagRva = 0)]
  public virtual unsafe void EndSave(string saveFilePath)
  {
    IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
    IL2CPP.ManagedException exc;
    IntPtr* args = stackalloc IntPtr[1];
    args[0] = IL2CPP.ManagedStringToIl2Cpp(saveFilePath);
    // Calls the native EndSave the same way BeginSave calls its own method; this wrapper itself
    // keeps no state between the two calls.
    IL2CPP.il2cpp_runtime_invoke(BackUpSaver.NativeMethodInfoPtr_EndSave_Public_Virtual_Final_New_Void_String_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**) args, out exc);
    Il2CppException.RaiseExceptionIfNecessary(exc);
  }

  [CallerCount(1864)]
  [CachedScanResults(RefRangeStart = 725, RefRangeEnd = 2589, XrefRangeStart = 725, XrefRangeEnd = 2589, MetadataInitTokenRva = 0, MetadataInitFlagRva = 0)]
  public unsafe BackUpSaver()
    : this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<BackUpSaver>.NativeClassPtr))
  {
    // Native memory is allocated by the chained constructor first; this invoke then runs the
    // native constructor on it, and without it the native fields would keep their zeroed defaults.
    IL2CPP.ManagedException exc;
    IL2CPP.il2cpp_runtime_invoke(BackUpSaver.NativeMethodInfoPtr__ctor_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**) null, out exc);
    Il2CppException.RaiseExceptionIfNecessary(exc);
  }

  static BackUpSaver()
  {
    IntPtr nativeClassPtr = IL2CPP.GetIl2CppClass("ST.Save.FrameworksAndDrivers.dll", "ST.Save.Frameworks_Drivers.EasySave3", nameof (BackUpSaver));
    // The class pointer is stored before anything else because the class initialisation and every
    // lookup below read it.
    Il2CppClassPointerStore<BackUpSaver>.NativeClassPtr = nativeClassPtr;
    // Runs the native static initialiser, so static fields such as SAVE_COMPLETED_MARK hold their
    // values before the first read.
    IL2CPP.il2cpp_runtime_class_init(nativeClassPtr);
    BackUpSaver.NativeFieldInfoPtr_SAVE_COMPLETED_MARK = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<BackUpSaver>.NativeClassPtr, nameof (SAVE_COMPLETED_MARK));
    BackUpSaver.NativeMethodInfoPtr_RestoreOrNothing_Public_Boolean_ES3Settings_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<BackUpSaver>.NativeClassPtr, 100663374U);
    BackUpSaver.NativeMethodInfoPtr_NeedRestoreBackUp_Private_Static_Boolean_ES3Settings_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<BackUpSaver>.NativeClassPtr, 100663375U);
    BackUpSaver.NativeMethodInfoPtr_BeginSave_Public_Virtual_Final_New_Void_String_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<BackUpSaver>.NativeClassPtr, 100663376U);
    BackUpSaver.NativeMethodInfoPtr_EndSave_Public_Virtual_Final_New_Void_String_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<BackUpSaver>.NativeClassPtr, 100663377U);
    BackUpSaver.NativeMethodInfoPtr__ctor_Public_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<BackUpSaver>.NativeClassPtr, 100663378U);
  }

  /// <summary>
  /// Wraps a native object that already exists; unlike the parameterless constructor, it neither
  /// allocates nor runs the native constructor.
  /// </summary>
  public BackUpSaver(IntPtr pointer)
    : base(pointer)
  {
  }

  public static unsafe string SAVE_COMPLETED_MARK
  {
    get
    {
      IntPtr num;
      // The native field holds a pointer to a native string; each get copies it into a new managed
      // string.
      IL2CPP.il2cpp_field_static_get_value(BackUpSaver.NativeFieldInfoPtr_SAVE_COMPLETED_MARK, &num);
      return IL2CPP.Il2CppStringToManaged(num);
    }
    set
    {
      // The value is copied into a new native string and stored, so native code sees the change at
      // once.
      IL2CPP.il2cpp_field_static_set_value(BackUpSaver.NativeFieldInfoPtr_SAVE_COMPLETED_MARK, (void*) IL2CPP.ManagedStringToIl2Cpp(value));
    }
  }
}
