using ST.Save.Frameworks_Drivers;

namespace ST.Save.InterfaceAdapters.Presenters
{
    /// <summary>
    /// Holds the load slot that is selected now.
    /// </summary>
    public class SelectedLoadSlotManager : ISelectedLoadSlotManager
    {
        public LoadSlot _selectedLoadSlot;

        public void ChangeSelectedLoadSlot(LoadSlot loadSlot)
        {
            _selectedLoadSlot = loadSlot;
        }
    }
}
