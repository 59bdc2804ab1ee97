using UnityEngine;

namespace MELRERO.UI.MainMenu
{
    /// <summary>
    /// Keeps the element to select again when the main menu comes back.
    /// </summary>
    public class CachedButtonSelector : MonoBehaviour
    {
        public CachedSelectedElement _elementToSelect;
    }
}
