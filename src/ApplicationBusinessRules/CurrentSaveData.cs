using System.Collections.Generic;
using ST.Save.FrameWorks_Drivers;

namespace ST.Save.ApplicationBusinessRules
{
    /// <summary>
    /// The save in play; its temporary stage data is given when it is created.
    /// </summary>
    public class CurrentSaveData
    {
        public Dictionary<string, Dictionary<string, FungusIntegerVariablesStorageManager.SerializedIntegerVariable[]>> _temporaryStageData;

        public CurrentSaveData(Dictionary<string, Dictionary<string, FungusIntegerVariablesStorageManager.SerializedIntegerVariable[]>> temporaryStageData)
        {
            _temporaryStageData = temporaryStageData;
        }

        public Dictionary<string, Dictionary<string, FungusIntegerVariablesStorageManager.SerializedIntegerVariable[]>> GetTemporaryStageData()
        {
            return _temporaryStageData;
        }
    }
}
