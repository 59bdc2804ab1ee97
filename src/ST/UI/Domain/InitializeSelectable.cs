using ST.Save.Frameworks_Drivers;
using ST.Save.InterfaceAdapters.Presenters;
using UnityEngine;

namespace ST.UI.Domain
{
    /// <summary>
    /// Makes the load slot it sits on the selected one when a menu opens.
    /// </summary>
    public class InitializeSelectable : MonoBehaviour
    {
        public void Initial(ISelectedLoadSlotManager selectedLoadSlotManager)
        {
            selectedLoadSlotManager.ChangeSelectedLoadSlot(GetComponent<LoadSlot>());
        }
    }
}
