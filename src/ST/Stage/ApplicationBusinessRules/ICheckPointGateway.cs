using System;
using Il2CppInterop.Runtime;

namespace ST.Stage.ApplicationBusinessRules
{
	/// <summary>
	/// Managed proxy over the native checkpoint gateway; all state lives in the native instance.
	/// </summary>
	public class ICheckPointGateway : Il2CppSystem.Object
	{
		static ICheckPointGateway()
		{
			Il2CppClassPointerStore<ICheckPointGateway>.NativeClassPtr = IL2CPP.GetIl2CppClass("ST.Stage.ApplicationBusinessRules.dll", "ST.Stage.ApplicationBusinessRules", "ICheckPointGateway");
			IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<ICheckPointGateway>.NativeClassPtr);
		}

		/// <summary>
		/// Wraps an existing native object.
		/// </summary>
		public ICheckPointGateway(IntPtr pointer)
			: base(pointer)
		{
		}
	}
}
