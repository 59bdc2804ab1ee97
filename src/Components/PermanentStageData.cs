/*
 * Exposes a native IL2CPP PermanentStageData object as a managed proxy. Each method packs its
 * arguments into a native argument array, invokes the native method through il2cpp_runtime_invoke
 * and turns any native exception into a managed one. The static constructor resolves the class,
 * two fields and five method handles once, and every member depends on them. STAGE_DATA_KEY and
 * _saveData read and write native fields directly, without calling a native method.
 */
using System;
using Il2CppInterop.Common.Attributes;
using Il2CppInterop.Runtime;

namespace ST.Save.Components
{
	public class PermanentStageData : Il2CppSystem.Object
	{
		[CallerCount(0)]
		public unsafe virtual void Save(string key, bool value)
		{
			// The result is discarded; this call only makes the method fail early when the wrapper
			// has no native pointer, before any argument is converted.
			IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
			// A bool argument goes by the address of the parameter, a string as a native string.
			IntPtr* ptr = stackalloc IntPtr[2];
			*ptr = IL2CPP.ManagedStringToIl2Cpp(key);
			// The address of value stays valid because the invoke below runs synchronously inside
			// this frame.
			ptr[1] = (IntPtr)(&value);
			IntPtr intPtr;
			IL2CPP.il2cpp_runtime_invoke(PermanentStageData.NativeMethodInfoPtr_Save_Public_Virtual_Final_New_Void_String_Boolean_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out intPtr);
			// intPtr is zero on success or a native exception object; a nonzero value is raised as
			// a managed exception here.
			Il2CppException.RaiseExceptionIfNecessary(intPtr);
		}

		[CallerCount(0)]
		public unsafe virtual bool Load(string key, bool defaultValue)
		{
			IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
			IntPtr* ptr = stackalloc IntPtr[2];
			*ptr = IL2CPP.ManagedStringToIl2Cpp(key);
			// defaultValue goes by address, in the same way as the value argument in Save.
			ptr[1] = (IntPtr)(&defaultValue);
			IntPtr intPtr;
			// intPtr2 is the boxed bool result and is meaningful only once the exception check
			// below has passed.
			IntPtr intPtr2 = IL2CPP.il2cpp_runtime_invoke(PermanentStageData.NativeMethodInfoPtr_Load_Public_Virtual_Final_New_Boolean_String_Boolean_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out intPtr);
			Il2CppException.RaiseExceptionIfNecessary(intPtr);
			// The result comes back boxed.
			return *(bool*)IL2CPP.il2cpp_object_unbox(intPtr2);
		}

		[CallerCount(0)]
		[CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 886051, XrefRangeEnd = 886068, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
		public unsafe virtual void LoadAll(string saveFilePath)
		{
			IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
			IntPtr intPtr = IL2CPP.ManagedStringToIl2Cpp(saveFilePath);
			// With a single argument no stackalloc is needed: the address of the local string
			// pointer acts as a one-slot argument array.
			void** ptr = (void**)(&intPtr);
			IntPtr intPtr2;
			IL2CPP.il2cpp_runtime_invoke(PermanentStageData.NativeMethodInfoPtr_LoadAll_Public_Virtual_Final_New_Void_String_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), ptr, out intPtr2);
			Il2CppException.RaiseExceptionIfNecessary(intPtr2);
		}

		[CallerCount(0)]
		[CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 886068, XrefRangeEnd = 886073, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
		public unsafe virtual void Update(string saveFilePath)
		{
			IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
			IntPtr intPtr = IL2CPP.ManagedStringToIl2Cpp(saveFilePath);
			void** ptr = (void**)(&intPtr);
			IntPtr intPtr2;
			// This uses the same one-argument pattern as LoadAll; only the method handle differs.
			IL2CPP.il2cpp_runtime_invoke(PermanentStageData.NativeMethodInfoPtr_Update_Public_Virtual_Final_New_Void_String_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), ptr, out intPtr2);
			Il2CppException.RaiseExceptionIfNecessary(intPtr2);
		}

		/// <summary>
		/// The chained constructor allocates a new native object. The body then runs the native
		/// parameterless constructor on it, so ptr is null because no arguments are passed.
		/// </summary>
		[CallerCount(1864)]
		[CachedScanResults(RefRangeStart = 725, RefRangeEnd = 2589, XrefRangeStart = 725, XrefRangeEnd = 2589, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
		public unsafe PermanentStageData() : this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<PermanentStageData>.NativeClassPtr))
		{
			void** ptr = null;
			IntPtr intPtr;
			IL2CPP.il2cpp_runtime_invoke(PermanentStageData.NativeMethodInfoPtr__ctor_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), ptr, out intPtr);
			Il2CppException.RaiseExceptionIfNecessary(intPtr);
		}

		/// <summary>
		/// Runs once, before the type is first used. The class pointer must be set first, because
		/// every field and method lookup below takes it.
		/// </summary>
		static PermanentStageData()
		{
			Il2CppClassPointerStore<PermanentStageData>.NativeClassPtr = IL2CPP.GetIl2CppClass("ST.Save.FrameworksAndDrivers.dll", "ST.Save.Components", "PermanentStageData");
			// Initializing the native class runs its static initializer before any field or method
			// is used.
			IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<PermanentStageData>.NativeClassPtr);
			PermanentStageData.NativeFieldInfoPtr_STAGE_DATA_KEY = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<PermanentStageData>.NativeClassPtr, "STAGE_DATA_KEY");
			PermanentStageData.NativeFieldInfoPtr__saveData = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<PermanentStageData>.NativeClassPtr, "_saveData");
			PermanentStageData.NativeMethodInfoPtr_Save_Public_Virtual_Final_New_Void_String_Boolean_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<PermanentStageData>.NativeClassPtr, 100663297);
			PermanentStageData.NativeMethodInfoPtr_Load_Public_Virtual_Final_New_Boolean_String_Boolean_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<PermanentStageData>.NativeClassPtr, 100663298);
			PermanentStageData.NativeMethodInfoPtr_LoadAll_Public_Virtual_Final_New_Void_String_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<PermanentStageData>.NativeClassPtr, 100663299);
			PermanentStageData.NativeMethodInfoPtr_Update_Public_Virtual_Final_New_Void_String_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<PermanentStageData>.NativeClassPtr, 100663300);
			PermanentStageData.NativeMethodInfoPtr__ctor_Public_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<PermanentStageData>.NativeClassPtr, 100663301);
		}

		/// <summary>
		/// Wraps an existing native object without running its constructor; the parameterless
		/// constructor also passes through here.
		/// </summary>
		public PermanentStageData(IntPtr pointer) : base(pointer)
		{
		}

		/// <summary>
		/// This is a static native field, so no instance pointer is used. Each get builds a new
		/// managed string, and each set allocates a new native string.
		/// </summary>
		public unsafe static string STAGE_DATA_KEY
		{
			get
			{
				IntPtr intPtr;
				IL2CPP.il2cpp_field_static_get_value(PermanentStageData.NativeFieldInfoPtr_STAGE_DATA_KEY, &intPtr);
				return IL2CPP.Il2CppStringToManaged(intPtr);
			}
			set
			{
				IL2CPP.il2cpp_field_static_set_value(PermanentStageData.NativeFieldInfoPtr_STAGE_DATA_KEY, (void*)IL2CPP.ManagedStringToIl2Cpp(value));
			}
		}

		public unsafe Il2CppSystem.Collections.Generic.Dictionary<string, bool> _saveData
		{
			get
			{
				// The field's address is the object's base pointer plus the field offset reported
				// by the runtime.
				IntPtr val = IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(PermanentStageData.NativeFieldInfoPtr__saveData);
				IntPtr intPtr = *(IntPtr*)val;
				// A zero pointer maps to null. Otherwise each read builds a new wrapper, so two
				// reads return different managed objects over the same native dictionary.
				return (intPtr == IntPtr.Zero) ? null : new Il2CppSystem.Collections.Generic.Dictionary<string, bool>(intPtr);
			}
			set
			{
				IntPtr val = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
				// The store goes through the GC write barrier instead of a plain pointer write, so
				// the collector records the new reference.
				IL2CPP.il2cpp_gc_wbarrier_set_field(val, val + (int)IL2CPP.il2cpp_field_get_offset(PermanentStageData.NativeFieldInfoPtr__saveData), IL2CPP.Il2CppObjectBaseToPtr(value));
			}
		}

		/// <summary>
		/// This and the following handles are set only by the static constructor and stay fixed
		/// afterwards.
		/// </summary>
		private static readonly IntPtr NativeFieldInfoPtr_STAGE_DATA_KEY;

		private static readonly IntPtr NativeFieldInfoPtr__saveData;

		private static readonly IntPtr NativeMethodInfoPtr_Save_Public_Virtual_Final_New_Void_String_Boolean_0;

		private static readonly IntPtr NativeMethodInfoPtr_Load_Public_Virtual_Final_New_Boolean_String_Boolean_0;

		private static readonly IntPtr NativeMethodInfoPtr_LoadAll_Public_Virtual_Final_New_Void_String_0;

		private static readonly IntPtr NativeMethodInfoPtr_Update_Public_Virtual_Final_New_Void_String_0;

		private static readonly IntPtr NativeMethodInfoPtr__ctor_Public_Void_0;
	}
}
