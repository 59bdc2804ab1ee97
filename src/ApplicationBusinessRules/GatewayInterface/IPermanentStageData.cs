using System.Collections.Generic;
using ST.Save.FrameWorks_Drivers;

namespace ST.Save.ApplicationBusinessRules.GatewayInterface
{
    /// <summary>
    /// Stage data that every save slot shares.
    /// </summary>
    public interface IPermanentStageData
    {
        void CreateMaxCacheSize();

        Dictionary<string, Dictionary<string, FungusIntegerVariablesStorageManager.SerializedIntegerVariable[]>> GetCopyPermanentStageData();

        void SavePermanentStageData();
    }
}
