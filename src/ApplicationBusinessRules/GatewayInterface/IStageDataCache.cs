using System.Collections.Generic;
using ST.Save.FrameWorks_Drivers;

namespace ST.Save.ApplicationBusinessRules.GatewayInterface
{
    /// <summary>
    /// Stage data (flowchart name -> key -> integer variables) held in memory for the stage in play.
    /// </summary>
    public interface IStageDataCache
    {
        StageDataLoader ReplaceableStageDataLoader { get; set; }

        void LoadDataArray(Dictionary<string, Dictionary<string, FungusIntegerVariablesStorageManager.SerializedIntegerVariable[]>> permanentStageData, Dictionary<string, Dictionary<string, FungusIntegerVariablesStorageManager.SerializedIntegerVariable[]>> temporaryStageData);

        /// <summary>
        /// Reads the current stage's data from the save file.
        /// </summary>
        void LoadAll(string saveFilePath);

        /// <summary>
        /// Writes the current stage's data to the save file.
        /// </summary>
        void Update(string saveFilePath);

        /// <summary>
        /// Removes one stage's data from the save file and keeps the others.
        /// </summary>
        void Delete(string saveFilePath, string stageId);
    }
}
