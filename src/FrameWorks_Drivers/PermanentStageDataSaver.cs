using System.Collections.Generic;
using System.Linq;
using ST.Save.ApplicationBusinessRules.GatewayInterface;

namespace ST.Save.FrameWorks_Drivers
{
    /// <summary>
    /// Keeps the permanent stage data, shared by every save slot, in its own save file.
    /// </summary>
    public class PermanentStageDataSaver : IPermanentStageData
    {
        public const int MAX_CACHE_SIZE = 64;

        public static readonly string KEY = "PermanentStageData";

        public string _saveFilePath;

        public Dictionary<string, Dictionary<string, FungusIntegerVariablesStorageManager.SerializedIntegerVariable[]>> _permanentStageData;

        public PermanentStageDataSaver(string saveFilePath)
        {
            _saveFilePath = saveFilePath;
        }

        /// <summary>
        /// Reads the saved data into a dictionary made with room for MAX_CACHE_SIZE entries.
        /// </summary>
        public void CreateMaxCacheSize()
        {
            _permanentStageData = new Dictionary<string, Dictionary<string, FungusIntegerVariablesStorageManager.SerializedIntegerVariable[]>>(MAX_CACHE_SIZE);
            foreach (var stageData in ES3.Load(KEY, _saveFilePath, new Dictionary<string, Dictionary<string, FungusIntegerVariablesStorageManager.SerializedIntegerVariable[]>>()))
            {
                _permanentStageData.Add(stageData.Key, stageData.Value);
            }
        }

        /// <summary>
        /// A deep copy, so changes to it never reach the permanent data.
        /// </summary>
        public Dictionary<string, Dictionary<string, FungusIntegerVariablesStorageManager.SerializedIntegerVariable[]>> GetCopyPermanentStageData()
        {
            return _permanentStageData.ToDictionary(
                flowchart => flowchart.Key,
                flowchart => flowchart.Value.ToDictionary(
                    variables => variables.Key,
                    variables => variables.Value.Select(v => new FungusIntegerVariablesStorageManager.SerializedIntegerVariable { key = v.key, value = v.value }).ToArray()));
        }

        public void SavePermanentStageData()
        {
            ES3.Save(KEY, _permanentStageData, _saveFilePath);
        }
    }
}
