/*
 * Makes a native IL2CPP runtime class usable from managed code. The static constructor looks up
 * the class once, along with three field handles and two method handles, and every other member
 * relies on those handles. The field properties read and write the native object's memory
 * directly, at offsets the runtime reports. The constructor and Initialize instead pack their
 * arguments into a pointer array and hand the call to il2cpp_runtime_invoke. After each invoke,
 * any native exception is raised again as a managed exception.
 */
using System;
using Il2CppInterop.Common.Attributes;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using ST.Items.Domain.DataAccessInterface;
using ST.Stage.ApplicationBusinessRules;

namespace ST.Save.FrameWorks_Drivers
{
	public class SaveDataInitializer : Il2CppSystem.Object
	{
		private static readonly IntPtr NativeFieldInfoPtr__checkPointGateway;

		private static readonly IntPtr NativeFieldInfoPtr__itemSaver;

		private static readonly IntPtr NativeFieldInfoPtr__itemShortcutLoader;

		private static readonly IntPtr NativeMethodInfoPtr__ctor_Public_Void_ICheckPointGateway_IItemSaver_IItemShortcutLoader_0;

		private static readonly IntPtr NativeMethodInfoPtr_Initialize_Public_Virtual_Final_New_Void_String_0;

		public unsafe ICheckPointGateway _checkPointGateway
		{
			get
			{
				// The field's address is the object's native base pointer plus the offset the
				// runtime reports for the field handle; a zero pointer read there becomes null,
				// and any other value is wrapped.
				IntPtr intPtr = (IntPtr)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__checkPointGateway));
				IntPtr intPtr2 = *(IntPtr*)intPtr;
				return (intPtr2 == IntPtr.Zero) ? null : new ICheckPointGateway(intPtr2);
			}
			set
			{
				IntPtr intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
				// The store goes through the GC write barrier instead of a raw pointer write, so
				// the collector sees the new reference held by this object.
				IL2CPP.il2cpp_gc_wbarrier_set_field(intPtr, (IntPtr)((byte*)intPtr + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__checkPointGateway)), IL2CPP.Il2CppObjectBaseToPtr(value));
			}
		}

		public unsafe IItemSaver _itemSaver
		{
			get
			{
				IntPtr intPtr = (IntPtr)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__itemSaver));
				// This uses the same offset-and-dereference scheme as _checkPointGateway, only
				// with this field's handle.
				IntPtr intPtr2 = *(IntPtr*)intPtr;
				return (intPtr2 == IntPtr.Zero) ? null : new IItemSaver(intPtr2);
			}
			set
			{
				IntPtr intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
				IL2CPP.il2cpp_gc_wbarrier_set_field(intPtr, (IntPtr)((byte*)intPtr + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__itemSaver)), IL2CPP.Il2CppObjectBaseToPtr(value));
			}
		}

		public unsafe IItemShortcutLoader _itemShortcutLoader
		{
			get
			{
				IntPtr intPtr = (IntPtr)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__itemShortcutLoader));
				// This uses the same scheme again, with the handle for the shortcut loader field.
				IntPtr intPtr2 = *(IntPtr*)intPtr;
				return (intPtr2 == IntPtr.Zero) ? null : new IItemShortcutLoader(intPtr2);
			}
			set
			{
				IntPtr intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
				IL2CPP.il2cpp_gc_wbarrier_set_field(intPtr, (IntPtr)((byte*)intPtr + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__itemShortcutLoader)), IL2CPP.Il2CppObjectBaseToPtr(value));
			}
		}

		/// <summary>
		/// This first allocates an uninitialized native instance through the pointer constructor,
		/// then runs the native constructor on it with the three dependencies.
		/// </summary>
		[CallerCount(16)]
		[CachedScanResults(RefRangeStart = 370465, RefRangeEnd = 370481, XrefRangeStart = 370465, XrefRangeEnd = 370481, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
		public unsafe SaveDataInitializer(ICheckPointGateway checkPointGateway, IItemSaver itemSaver, IItemShortcutLoader itemShortcutLoader)
			: this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<SaveDataInitializer>.NativeClassPtr))
		{
			IntPtr exc;
			// The slot order must match the native constructor's parameter order; swapping two
			// slots would store each dependency in the wrong field.
			void** ptr = stackalloc void*[3];
			*ptr = (void*)IL2CPP.Il2CppObjectBaseToPtr(checkPointGateway);
			ptr[1] = (void*)IL2CPP.Il2CppObjectBaseToPtr(itemSaver);
			ptr[2] = (void*)IL2CPP.Il2CppObjectBaseToPtr(itemShortcutLoader);
			IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr__ctor_Public_Void_ICheckPointGateway_IItemSaver_IItemShortcutLoader_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), ptr, out exc);
			// Turns a non-zero exception pointer set by the invoke into a thrown managed
			// exception; without this check, native failures would pass silently.
			Il2CppException.RaiseExceptionIfNecessary(exc);
		}

		[CallerCount(0)]
		[CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 886365, XrefRangeEnd = 886375, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
		public virtual unsafe void Initialize(string saveFilePath)
		{
			// The returned pointer is discarded here; the call only checks that the wrapper has a
			// native object before the path is converted.
			IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
			IntPtr exc;
			void** ptr = stackalloc void*[1];
			*ptr = (void*)IL2CPP.ManagedStringToIl2Cpp(saveFilePath);
			IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr_Initialize_Public_Virtual_Final_New_Void_String_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), ptr, out exc);
			Il2CppException.RaiseExceptionIfNecessary(exc);
		}

		static SaveDataInitializer()
		{
			// The class is found by assembly, namespace and class name, and class init runs before
			// any field or method handle is read from it.
			Il2CppClassPointerStore<SaveDataInitializer>.NativeClassPtr = IL2CPP.GetIl2CppClass("ST.Save.FrameworksAndDrivers.dll", "ST.Save.FrameWorks_Drivers", "SaveDataInitializer");
			IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<SaveDataInitializer>.NativeClassPtr);
			NativeFieldInfoPtr__checkPointGateway = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<SaveDataInitializer>.NativeClassPtr, "_checkPointGateway");
			NativeFieldInfoPtr__itemSaver = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<SaveDataInitializer>.NativeClassPtr, "_itemSaver");
			NativeFieldInfoPtr__itemShortcutLoader = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<SaveDataInitializer>.NativeClassPtr, "_itemShortcutLoader");
			// Both methods are found by metadata token rather than by name.
			NativeMethodInfoPtr__ctor_Public_Void_ICheckPointGateway_IItemSaver_IItemShortcutLoader_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<SaveDataInitializer>.NativeClassPtr, 100663331);
			NativeMethodInfoPtr_Initialize_Public_Virtual_Final_New_Void_String_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<SaveDataInitializer>.NativeClassPtr, 100663332);
		}

		/// <summary>
		/// Wraps an existing native object without running the native constructor; the public
		/// constructor chains here right after allocating.
		/// </summary>
		public SaveDataInitializer(IntPtr pointer)
			: base(pointer)
		{
		}
	}
}
