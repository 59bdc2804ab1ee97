using System;
using System.Collections.Generic;
using System.Linq;
using Fungus;
using ST.Save.ApplicationBusinessRules;
using GatewayInterface = ST.Save.ApplicationBusinessRules.GatewayInterface;
using UnityEngine;

namespace ST.Save.FrameWorks_Drivers
{
    /// <summary>
    /// Keeps integer-variable snapshots in memory, keyed first by flowchart GameObject name,
    /// then by a caller-chosen slot key; flowcharts sharing a GameObject name share one entry.
    /// As the stage data cache it writes them per stage to a save file under KEY and reads them back.
    /// </summary>
    public class FungusIntegerVariablesStorageManager : GatewayInterface.IStageDataCache
    {
        public static readonly string KEY = "FungusIntegerVariables";

        public IStageId _stageId;

        public Dictionary<string, Dictionary<string, SerializedIntegerVariable[]>> _cache = new Dictionary<string, Dictionary<string, SerializedIntegerVariable[]>>();

        public StageDataLoader ReplaceableStageDataLoader { get; set; }

        [Serializable]
        public class SerializedIntegerVariable
        {
            public string key;
            public int value;
        }

        public FungusIntegerVariablesStorageManager(IStageId stageId)
        {
            _stageId = stageId;
        }

        public void SaveFungusVariables(Flowchart flowchart, string key)
        {
            Dictionary<string, SerializedIntegerVariable[]> variableDictionary;
            if (!_cache.TryGetValue(flowchart.gameObject.name, out variableDictionary))
            {
                variableDictionary = new Dictionary<string, SerializedIntegerVariable[]>();
                _cache.Add(flowchart.gameObject.name, variableDictionary);
            }

            // Only IntegerVariable entries are captured; other variable types in the flowchart are
            // ignored.
            SerializedIntegerVariable[] variables = flowchart.Variables.OfType<IntegerVariable>().Select(i => new SerializedIntegerVariable { key = i.Key, value = i.Value }).ToArray();
            // Saving again under the same key replaces the earlier snapshot rather than merging
            // with it.
            variableDictionary[key] = variables;
        }

        public void LoadFungusVariables(Flowchart flowchart, string key)
        {
            Dictionary<string, SerializedIntegerVariable[]> variableDictionary;
            // An unknown flowchart name or slot key leaves the flowchart's variables unchanged.
            if (!_cache.TryGetValue(flowchart.gameObject.name, out variableDictionary))
            {
                return;
            }

            SerializedIntegerVariable[] variables;
            if (!variableDictionary.TryGetValue(key, out variables))
            {
                return;
            }

            // Each stored key is written back by name; variables not in the snapshot keep their
            // current values.
            foreach (var variable in variables)
            {
                flowchart.SetIntegerVariable(variable.key, variable.value);
            }
        }

        /// <summary>
        /// The cache becomes a copy of the permanent data with the temporary data laid over it, key by key.
        /// </summary>
        public void LoadDataArray(Dictionary<string, Dictionary<string, SerializedIntegerVariable[]>> permanentStageData, Dictionary<string, Dictionary<string, SerializedIntegerVariable[]>> temporaryStageData)
        {
            _cache = permanentStageData.ToDictionary(p => p.Key, p => new Dictionary<string, SerializedIntegerVariable[]>(p.Value));
            foreach (var flowchart in temporaryStageData)
            {
                Dictionary<string, SerializedIntegerVariable[]> variableDictionary;
                if (!_cache.TryGetValue(flowchart.Key, out variableDictionary))
                {
                    variableDictionary = new Dictionary<string, SerializedIntegerVariable[]>();
                    _cache.Add(flowchart.Key, variableDictionary);
                }

                foreach (var variables in flowchart.Value)
                {
                    variableDictionary[variables.Key] = variables.Value;
                }
            }
        }

        /// <summary>
        /// Every stage's data in a save file, keyed by stage id.
        /// </summary>
        static Dictionary<string, Dictionary<string, Dictionary<string, SerializedIntegerVariable[]>>> LoadStages(string saveFilePath)
        {
            return ES3.Load(KEY, saveFilePath, new Dictionary<string, Dictionary<string, Dictionary<string, SerializedIntegerVariable[]>>>());
        }

        void GatewayInterface.IStageDataCache.Update(string saveFilePath)
        {
            var stages = LoadStages(saveFilePath);
            stages[_stageId.GetCurrentId()] = _cache;
            ES3.Save(KEY, stages, saveFilePath);
        }

        void GatewayInterface.IStageDataCache.Delete(string saveFilePath, string stageId)
        {
            var stages = LoadStages(saveFilePath);
            if (stages.Remove(stageId))
            {
                ES3.Save(KEY, stages, saveFilePath);
            }
        }

        void GatewayInterface.IStageDataCache.LoadAll(string saveFilePath)
        {
            // A save file that holds nothing for the current stage leaves the cache empty.
            Dictionary<string, Dictionary<string, SerializedIntegerVariable[]>> stageData;
            _cache = LoadStages(saveFilePath).TryGetValue(_stageId.GetCurrentId(), out stageData) ? stageData : new Dictionary<string, Dictionary<string, SerializedIntegerVariable[]>>();
        }
    }
}
