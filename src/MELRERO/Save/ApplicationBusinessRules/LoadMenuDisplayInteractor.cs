using Doozy.Engine.UI;
using UnityEngine;

namespace MELRERO.Save.ApplicationBusinessRules
{
    public class LoadMenuDisplayInteractor : MonoBehaviour
    {
        public UIView _mainMenuView;
        public UIView _saveSlotView;

        /// <summary>
        /// Hides the main menu and shows the save slot menu.
        /// </summary>
        public void SwitchToAndShowSaveSlot()
        {
            _mainMenuView.Hide();
            _saveSlotView.Show();
        }
    }
}
