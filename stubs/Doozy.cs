// Stand-in for Doozy UI: a view that is shown or hidden at once (no animation), and a UI button.
using UnityEngine;

namespace Doozy.Engine.UI
{
    public class UIView : MonoBehaviour
    {
        public bool isVisible { get; private set; }

        public void Show() => isVisible = true;

        public void Hide() => isVisible = false;
    }

    public class UIButton : MonoBehaviour { }
}
