using System;
using Il2CppInterop.Runtime;

namespace ST.Items.Domain.DataAccessInterface
{
	/// <summary>
	/// Managed proxy over the native item saver; all state lives in the native instance.
	/// </summary>
	public class IItemSaver : Il2CppSystem.Object
	{
		static IItemSaver()
		{
			Il2CppClassPointerStore<IItemSaver>.NativeClassPtr = IL2CPP.GetIl2CppClass("ST.Items.Domain.dll", "ST.Items.Domain.DataAccessInterface", "IItemSaver");
			IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<IItemSaver>.NativeClassPtr);
		}

		/// <summary>
		/// Wraps an existing native object.
		/// </summary>
		public IItemSaver(IntPtr pointer)
			: base(pointer)
		{
		}
	}
}
