/*
 * Connects a load button to the load menu: clicking shows the save slot through the display
 * interactor and hands this button to the cached selector.
 */
using MELRERO.Save.ApplicationBusinessRules.GatewayInterface;
using MELRERO.UI.MainMenu;
using MELRERO.Save.ApplicationBusinessRules;
using MELRERO.Save.InterfaceAdapters;
using UnityEngine;

namespace MELRERO.Save.Frameworks_Drivers
{
    public class LoadDriver : MonoBehaviour
    {
        public LoadMenuDisplayInteractor _loadMenuDisplayInteractor;
        public ILoadMenuDataRepository _loadMenuDataRepository;
        public CachedButtonSelector _cachedButtonSelector;
        public CachedSelectedElement _loadButton;
        public Doozy.Engine.UI.UIButton _uiButton;
        
        public void OnClick()
        {
            _loadMenuDisplayInteractor.SwitchToAndShowSaveSlot();
            _cachedButtonSelector._elementToSelect = _loadButton;
        }
        
        private void Reset()
        {
            // Unity calls Reset in the editor when the component is added or reset, filling these
            // references from the scene; each is null if none exists.
            _loadMenuDisplayInteractor = FindObjectOfType<LoadMenuDisplayInteractor>();
            _loadMenuDataRepository = FindObjectOfType<LoadMenuRepository>();
        }

        public void Awake()
        {
            // Takes the first UIButton on this object or its children.
            _uiButton = GetComponentInChildren<Doozy.Engine.UI.UIButton>();
        }
    }
}
