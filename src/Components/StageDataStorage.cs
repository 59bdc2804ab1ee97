/*
 * Exposes a native IL2CPP StageDataStorage object as a managed proxy. Its _saveDataDictionary maps
 * strings to inner string-to-bool dictionaries. Save and Load take an extra stageId after the key
 * and value. LoadAll and Update take only a path, and Delete takes a path and a stageId. Each
 * method marshals its arguments into a native argument array, calls il2cpp_runtime_invoke and
 * raises any native exception as a managed one. The static constructor resolves the class, two
 * fields and six method handles, and all members rely on them.
 */
using System;
using Il2CppInterop.Common.Attributes;
using Il2CppInterop.Runtime;

namespace ST.Save.Components
{
	public class StageDataStorage : Il2CppSystem.Object
	{
		[CallerCount(0)]
		public unsafe virtual void Save(string key, bool value, string stageId)
		{
			// The result is discarded; the call makes the method fail early when the wrapper has
			// no native pointer.
			IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
			// Slots follow the native parameter order: key, value (by address), stage id.
			IntPtr* ptr = stackalloc IntPtr[3];
			*ptr = IL2CPP.ManagedStringToIl2Cpp(key);
			// value goes by address, and the pointer stays valid because the invoke is synchronous
			// within this frame.
			ptr[1] = (IntPtr)(&value);
			ptr[2] = IL2CPP.ManagedStringToIl2Cpp(stageId);
			IntPtr intPtr;
			IL2CPP.il2cpp_runtime_invoke(StageDataStorage.NativeMethodInfoPtr_Save_Public_Virtual_Final_New_Void_String_Boolean_String_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out intPtr);
			// A nonzero intPtr is a native exception object and is rethrown here, so a failed save
			// never returns normally.
			Il2CppException.RaiseExceptionIfNecessary(intPtr);
		}

		[CallerCount(0)]
		public unsafe virtual bool Load(string key, bool defaultValue, string stageId)
		{
			IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
			// The layout matches Save. For example, Load("k", true, "s") puts native "k" in slot
			// 0, the address of true in slot 1 and native "s" in slot 2.
			IntPtr* ptr = stackalloc IntPtr[3];
			*ptr = IL2CPP.ManagedStringToIl2Cpp(key);
			ptr[1] = (IntPtr)(&defaultValue);
			ptr[2] = IL2CPP.ManagedStringToIl2Cpp(stageId);
			IntPtr intPtr;
			IntPtr intPtr2 = IL2CPP.il2cpp_runtime_invoke(StageDataStorage.NativeMethodInfoPtr_Load_Public_Virtual_Final_New_Boolean_String_Boolean_String_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out intPtr);
			Il2CppException.RaiseExceptionIfNecessary(intPtr);
			// Unboxing reads the bool from the returned object's payload. It happens only after
			// the exception check, so a failed call is never dereferenced.
			return *(bool*)IL2CPP.il2cpp_object_unbox(intPtr2);
		}

		[CallerCount(0)]
		[CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 886105, XrefRangeEnd = 886122, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
		public unsafe virtual void LoadAll(string saveFilePath)
		{
			IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
			IntPtr intPtr = IL2CPP.ManagedStringToIl2Cpp(saveFilePath);
			// A single string argument needs no stackalloc: the address of the local pointer
			// serves as a one-slot argument array.
			void** ptr = (void**)(&intPtr);
			IntPtr intPtr2;
			IL2CPP.il2cpp_runtime_invoke(StageDataStorage.NativeMethodInfoPtr_LoadAll_Public_Virtual_Final_New_Void_String_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), ptr, out intPtr2);
			Il2CppException.RaiseExceptionIfNecessary(intPtr2);
		}

		[CallerCount(0)]
		[CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 886122, XrefRangeEnd = 886127, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
		public unsafe virtual void Update(string saveFilePath)
		{
			IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
			IntPtr intPtr = IL2CPP.ManagedStringToIl2Cpp(saveFilePath);
			void** ptr = (void**)(&intPtr);
			IntPtr intPtr2;
			// This has the same shape as LoadAll; only the method handle differs.
			IL2CPP.il2cpp_runtime_invoke(StageDataStorage.NativeMethodInfoPtr_Update_Public_Virtual_Final_New_Void_String_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), ptr, out intPtr2);
			Il2CppException.RaiseExceptionIfNecessary(intPtr2);
		}

		[CallerCount(0)]
		[CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 886127, XrefRangeEnd = 886136, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
		public unsafe virtual void Delete(string saveFilePath, string stageId)
		{
			IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
			// Two string slots are filled, path first and then stageId, with no by-address values,
			// unlike Save and Load.
			IntPtr* ptr = stackalloc IntPtr[2];
			*ptr = IL2CPP.ManagedStringToIl2Cpp(saveFilePath);
			ptr[1] = IL2CPP.ManagedStringToIl2Cpp(stageId);
			IntPtr intPtr;
			IL2CPP.il2cpp_runtime_invoke(StageDataStorage.NativeMethodInfoPtr_Delete_Public_Virtual_Final_New_Void_String_String_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out intPtr);
			// Exceptions thrown by the native delete surface here as managed exceptions.
			Il2CppException.RaiseExceptionIfNecessary(intPtr);
		}

		/// <summary>
		/// The chained constructor allocates the native object, and the body runs its native
		/// parameterless constructor with a null argument array.
		/// </summary>
		[CallerCount(0)]
		[CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 886136, XrefRangeEnd = 886145, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
		public unsafe StageDataStorage() : this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<StageDataStorage>.NativeClassPtr))
		{
			void** ptr = null;
			IntPtr intPtr;
			IL2CPP.il2cpp_runtime_invoke(StageDataStorage.NativeMethodInfoPtr__ctor_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), ptr, out intPtr);
			Il2CppException.RaiseExceptionIfNecessary(intPtr);
		}

		/// <summary>
		/// Runs once before the type is first used. The class lookup and initialization must come
		/// first, because every later lookup takes the class pointer.
		/// </summary>
		static StageDataStorage()
		{
			Il2CppClassPointerStore<StageDataStorage>.NativeClassPtr = IL2CPP.GetIl2CppClass("ST.Save.FrameworksAndDrivers.dll", "ST.Save.Components", "StageDataStorage");
			// This runs the native class's static initializer before any field or method is used.
			IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<StageDataStorage>.NativeClassPtr);
			StageDataStorage.NativeFieldInfoPtr_STAGE_DATA_KEY = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<StageDataStorage>.NativeClassPtr, "STAGE_DATA_KEY");
			StageDataStorage.NativeFieldInfoPtr__saveDataDictionary = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<StageDataStorage>.NativeClassPtr, "_saveDataDictionary");
			// Method handles are found by token on the class pointer set above, so these lines
			// must stay after it.
			StageDataStorage.NativeMethodInfoPtr_Save_Public_Virtual_Final_New_Void_String_Boolean_String_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<StageDataStorage>.NativeClassPtr, 100663302);
			StageDataStorage.NativeMethodInfoPtr_Load_Public_Virtual_Final_New_Boolean_String_Boolean_String_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<StageDataStorage>.NativeClassPtr, 100663303);
			StageDataStorage.NativeMethodInfoPtr_LoadAll_Public_Virtual_Final_New_Void_String_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<StageDataStorage>.NativeClassPtr, 100663304);
			StageDataStorage.NativeMethodInfoPtr_Update_Public_Virtual_Final_New_Void_String_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<StageDataStorage>.NativeClassPtr, 100663305);
			StageDataStorage.NativeMethodInfoPtr_Delete_Public_Virtual_Final_New_Void_String_String_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<StageDataStorage>.NativeClassPtr, 100663306);
			StageDataStorage.NativeMethodInfoPtr__ctor_Public_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<StageDataStorage>.NativeClassPtr, 100663307);
		}

		/// <summary>
		/// Wraps an existing native object without constructing it; the parameterless constructor
		/// also passes through here.
		/// </summary>
		public StageDataStorage(IntPtr pointer) : base(pointer)
		{
		}

		/// <summary>
		/// This is a static native field, so no instance is needed. Each get returns a fresh
		/// managed string, and each set allocates a new native string.
		/// </summary>
		public unsafe static string STAGE_DATA_KEY
		{
			get
			{
				IntPtr intPtr;
				IL2CPP.il2cpp_field_static_get_value(StageDataStorage.NativeFieldInfoPtr_STAGE_DATA_KEY, &intPtr);
				return IL2CPP.Il2CppStringToManaged(intPtr);
			}
			set
			{
				IL2CPP.il2cpp_field_static_set_value(StageDataStorage.NativeFieldInfoPtr_STAGE_DATA_KEY, (void*)IL2CPP.ManagedStringToIl2Cpp(value));
			}
		}

		public unsafe Il2CppSystem.Collections.Generic.Dictionary<string, Il2CppSystem.Collections.Generic.Dictionary<string, bool>> _saveDataDictionary
		{
			get
			{
				// The field's address is the object base plus the runtime-reported field offset.
				IntPtr val = IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(StageDataStorage.NativeFieldInfoPtr__saveDataDictionary);
				IntPtr intPtr = *(IntPtr*)val;
				// A zero pointer gives null. Otherwise each read wraps the same native nested
				// dictionary in a new managed object.
				return (intPtr == IntPtr.Zero) ? null : new Il2CppSystem.Collections.Generic.Dictionary<string, Il2CppSystem.Collections.Generic.Dictionary<string, bool>>(intPtr);
			}
			set
			{
				IntPtr val = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
				// Writing through the GC write barrier, rather than storing the pointer directly,
				// lets the collector track the new reference.
				IL2CPP.il2cpp_gc_wbarrier_set_field(val, val + (int)IL2CPP.il2cpp_field_get_offset(StageDataStorage.NativeFieldInfoPtr__saveDataDictionary), IL2CPP.Il2CppObjectBaseToPtr(value));
			}
		}

		/// <summary>
		/// This and the following handles are assigned only in the static constructor and read by
		/// the matching member.
		/// </summary>
		private static readonly IntPtr NativeFieldInfoPtr_STAGE_DATA_KEY;

		private static readonly IntPtr NativeFieldInfoPtr__saveDataDictionary;

		private static readonly IntPtr NativeMethodInfoPtr_Save_Public_Virtual_Final_New_Void_String_Boolean_String_0;

		private static readonly IntPtr NativeMethodInfoPtr_Load_Public_Virtual_Final_New_Boolean_String_Boolean_String_0;

		private static readonly IntPtr NativeMethodInfoPtr_LoadAll_Public_Virtual_Final_New_Void_String_0;

		private static readonly IntPtr NativeMethodInfoPtr_Update_Public_Virtual_Final_New_Void_String_0;

		private static readonly IntPtr NativeMethodInfoPtr_Delete_Public_Virtual_Final_New_Void_String_String_0;

		private static readonly IntPtr NativeMethodInfoPtr__ctor_Public_Void_0;
	}
}
