/*
 * Exposes a managed proxy for a native IL2CPP LoadSlotFactory MonoBehaviour, so managed code can
 * call its Awake and Create methods and read or write its _parent, _loadMenuPrefab and _container
 * fields. The static constructor resolves the native class, three field handles and three method
 * handles once. Each method and property then forwards to the native object through Il2CppInterop
 * using those handles. Methods run through il2cpp_runtime_invoke and surface native exceptions as
 * managed ones, while properties read or write the object's memory at the offset the runtime
 * reports for each field.
 */
using System;
using Il2CppInterop.Common.Attributes;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using ST.Save.InterfaceAdapters.Presenters.ViewInterface;
using UnityEngine;
using Zenject;

namespace ST.Save.Frameworks_Drivers
{
	public class LoadSlotFactory : MonoBehaviour
	{
		[CallerCount(0)]
		[CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 0, XrefRangeEnd = 0, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
		public unsafe void Awake()
		{
			// The returned pointer is discarded; this call only makes sure the proxy is bound to a
			// native object before anything is invoked.
			IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
			IntPtr intPtr;
			IL2CPP.il2cpp_runtime_invoke(LoadSlotFactory.NativeMethodInfoPtr_Awake_Private_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, out intPtr);
			// A non-zero exception pointer from the invoke is raised here as a managed exception,
			// so native failures reach the caller as thrown exceptions.
			Il2CppException.RaiseExceptionIfNecessary(intPtr);
		}

		/// <summary>
		/// Calls the native Create with no arguments and wraps the returned object pointer in an
		/// ILoadSlotView proxy. The exception check runs before the result is looked at, so a
		/// failed call never yields a view, and a zero pointer gives null rather than a proxy
		/// around nothing.
		/// </summary>
		[CallerCount(0)]
		[CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 886489, XrefRangeEnd = 886493, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
		public virtual unsafe ILoadSlotView Create()
		{
			IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
			IntPtr intPtr;
			IntPtr intPtr2 = IL2CPP.il2cpp_runtime_invoke(LoadSlotFactory.NativeMethodInfoPtr_Create_Public_Virtual_Final_New_ILoadSlotView_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, out intPtr);
			Il2CppException.RaiseExceptionIfNecessary(intPtr);
			ILoadSlotView loadSlotView;
			if (intPtr2 == IntPtr.Zero)
			{
				loadSlotView = null;
			}
			else
			{
				loadSlotView = new ILoadSlotView(intPtr2);
			}
			return loadSlotView;
		}

		/// <summary>
		/// Allocates a new native instance of the class first, binds this proxy to it through the
		/// pointer constructor, and only then runs the native parameterless constructor on that
		/// instance.
		/// </summary>
		[CallerCount(290)]
		[CachedScanResults(RefRangeStart = 19025, RefRangeEnd = 19315, XrefRangeStart = 19025, XrefRangeEnd = 19315, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
		public unsafe LoadSlotFactory() : this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<LoadSlotFactory>.NativeClassPtr))
		{
			IntPtr intPtr;
			IL2CPP.il2cpp_runtime_invoke(LoadSlotFactory.NativeMethodInfoPtr__ctor_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, out intPtr);
			Il2CppException.RaiseExceptionIfNecessary(intPtr);
		}

		/// <summary>
		/// Runs before any member is used: finds the native class in the
		/// ST.Save.FrameworksAndDrivers.dll image by namespace and name, initializes it, then
		/// resolves field handles by name and method handles by metadata token for the members
		/// below.
		/// </summary>
		static LoadSlotFactory()
		{
			Il2CppClassPointerStore<LoadSlotFactory>.NativeClassPtr = IL2CPP.GetIl2CppClass("ST.Save.FrameworksAndDrivers.dll", "ST.Save.Frameworks_Drivers", "LoadSlotFactory");
			IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<LoadSlotFactory>.NativeClassPtr);
			LoadSlotFactory.NativeFieldInfoPtr__parent = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<LoadSlotFactory>.NativeClassPtr, "_parent");
			LoadSlotFactory.NativeFieldInfoPtr__loadMenuPrefab = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<LoadSlotFactory>.NativeClassPtr, "_loadMenuPrefab");
			LoadSlotFactory.NativeFieldInfoPtr__container = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<LoadSlotFactory>.NativeClassPtr, "_container");
			LoadSlotFactory.NativeMethodInfoPtr_Awake_Private_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<LoadSlotFactory>.NativeClassPtr, 100663360);
			LoadSlotFactory.NativeMethodInfoPtr_Create_Public_Virtual_Final_New_ILoadSlotView_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<LoadSlotFactory>.NativeClassPtr, 100663361);
			LoadSlotFactory.NativeMethodInfoPtr__ctor_Public_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<LoadSlotFactory>.NativeClassPtr, 100663362);
		}

		/// <summary>
		/// Binds the proxy to an existing native object without allocating or running any native
		/// constructor.
		/// </summary>
		public LoadSlotFactory(IntPtr pointer) : base(pointer)
		{
		}

		/// <summary>
		/// Field handles are used only to ask the runtime for each field's offset, which is queried
		/// again on every property access.
		/// </summary>
		private static readonly IntPtr NativeFieldInfoPtr__parent;

		private static readonly IntPtr NativeFieldInfoPtr__loadMenuPrefab;

		private static readonly IntPtr NativeFieldInfoPtr__container;

		private static readonly IntPtr NativeMethodInfoPtr_Awake_Private_Void_0;

		private static readonly IntPtr NativeMethodInfoPtr_Create_Public_Virtual_Final_New_ILoadSlotView_0;

		private static readonly IntPtr NativeMethodInfoPtr__ctor_Public_Void_0;

		/// <summary>
		/// The getter reads the pointer at the field's offset and wraps it as a Transform, or
		/// returns null when it is zero. The setter stores the value's native pointer through
		/// il2cpp_gc_wbarrier_set_field so the runtime's garbage collector sees the new reference.
		/// </summary>
		public unsafe Transform _parent
		{
			get
			{
				IntPtr intPtr = *(IntPtr*)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(LoadSlotFactory.NativeFieldInfoPtr__parent));
				Transform transform;
				if (intPtr == IntPtr.Zero)
				{
					transform = null;
				}
				else
				{
					transform = new Transform(intPtr);
				}
				return transform;
			}
			set
			{
				IntPtr intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
				IL2CPP.il2cpp_gc_wbarrier_set_field(intPtr, (IntPtr)((byte*)intPtr + (int)IL2CPP.il2cpp_field_get_offset(LoadSlotFactory.NativeFieldInfoPtr__parent)), IL2CPP.Il2CppObjectBaseToPtr(value));
			}
		}

		/// <summary>
		/// Same read and write pattern as _parent, with the stored pointer wrapped as a GameObject.
		/// </summary>
		public unsafe GameObject _loadMenuPrefab
		{
			get
			{
				IntPtr intPtr = *(IntPtr*)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(LoadSlotFactory.NativeFieldInfoPtr__loadMenuPrefab));
				GameObject gameObject;
				if (intPtr == IntPtr.Zero)
				{
					gameObject = null;
				}
				else
				{
					gameObject = new GameObject(intPtr);
				}
				return gameObject;
			}
			set
			{
				IntPtr intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
				IL2CPP.il2cpp_gc_wbarrier_set_field(intPtr, (IntPtr)((byte*)intPtr + (int)IL2CPP.il2cpp_field_get_offset(LoadSlotFactory.NativeFieldInfoPtr__loadMenuPrefab)), IL2CPP.Il2CppObjectBaseToPtr(value));
			}
		}

		/// <summary>
		/// Same read and write pattern as _parent, with the stored pointer wrapped as a Zenject
		/// DiContainer.
		/// </summary>
		public unsafe DiContainer _container
		{
			get
			{
				IntPtr intPtr = *(IntPtr*)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(LoadSlotFactory.NativeFieldInfoPtr__container));
				DiContainer diContainer;
				if (intPtr == IntPtr.Zero)
				{
					diContainer = null;
				}
				else
				{
					diContainer = new DiContainer(intPtr);
				}
				return diContainer;
			}
			set
			{
				IntPtr intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
				IL2CPP.il2cpp_gc_wbarrier_set_field(intPtr, (IntPtr)((byte*)intPtr + (int)IL2CPP.il2cpp_field_get_offset(LoadSlotFactory.NativeFieldInfoPtr__container)), IL2CPP.Il2CppObjectBaseToPtr(value));
			}
		}
	}
}
