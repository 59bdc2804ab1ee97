/*
 * Empty MonoBehaviour that CachedButtonSelector stores as the element to select again.
 */
using UnityEngine;

namespace MELRERO.UI.MainMenu
{
    public class CachedSelectedElement : MonoBehaviour
    {
    }
}
