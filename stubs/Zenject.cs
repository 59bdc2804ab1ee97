// Stand-in for Zenject: the [Inject] marker (the host fills those fields) and the interop DiContainer.
using System;

namespace Zenject
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class InjectAttribute : Attribute { }

    public class DiContainer : Il2CppSystem.Object
    {
        public DiContainer(System.IntPtr pointer) : base(pointer) { }
    }
}
