using System;
using Il2CppInterop.Runtime;

namespace ST.Items.Domain.DataAccessInterface
{
	/// <summary>
	/// Managed proxy over the native item shortcut loader; all state lives in the native instance.
	/// </summary>
	public class IItemShortcutLoader : Il2CppSystem.Object
	{
		static IItemShortcutLoader()
		{
			Il2CppClassPointerStore<IItemShortcutLoader>.NativeClassPtr = IL2CPP.GetIl2CppClass("ST.Items.Domain.dll", "ST.Items.Domain.DataAccessInterface", "IItemShortcutLoader");
			IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<IItemShortcutLoader>.NativeClassPtr);
		}

		/// <summary>
		/// Wraps an existing native object.
		/// </summary>
		public IItemShortcutLoader(IntPtr pointer)
			: base(pointer)
		{
		}
	}
}
