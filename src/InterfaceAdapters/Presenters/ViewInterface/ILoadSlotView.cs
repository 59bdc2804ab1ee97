using System;
using Il2CppInterop.Runtime;

namespace ST.Save.InterfaceAdapters.Presenters.ViewInterface
{
	/// <summary>
	/// Managed proxy over the native load slot view; all state lives in the native instance.
	/// </summary>
	public class ILoadSlotView : Il2CppSystem.Object
	{
		static ILoadSlotView()
		{
			Il2CppClassPointerStore<ILoadSlotView>.NativeClassPtr = IL2CPP.GetIl2CppClass("ST.Save.InterfaceAdapters.dll", "ST.Save.InterfaceAdapters.Presenters.ViewInterface", "ILoadSlotView");
			IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<ILoadSlotView>.NativeClassPtr);
		}

		/// <summary>
		/// Wraps an existing native object.
		/// </summary>
		public ILoadSlotView(IntPtr pointer)
			: base(pointer)
		{
		}
	}
}
