/*
 * Contract through which a load slot is reported as selected.
 */
using ST.Save.Frameworks_Drivers;

namespace ST.Save.InterfaceAdapters.Presenters
{
    public interface ISelectedLoadSlotManager
    {
        void ChangeSelectedLoadSlot(LoadSlot loadSlot);
    }
}
