using System;
using System.Collections.Generic;
using System.Linq;
using Fungus;
using ST.Save.ApplicationBusinessRules;
using UnityEngine;

namespace ST.Save.FrameWorks_Drivers
{
    /// <summary>
    /// Keeps integer-variable snapshots in memory only, keyed first by flowchart GameObject name,
    /// then by a caller-chosen slot key; flowcharts sharing a GameObject name share one entry.
    /// </summary>
    public class FungusIntegerVariablesStorageManager : GatewayInterface.IStageDataCache
    {
        public static readonly string KEY;

        public IStageId _stageId;

        public Dictionary<string, Dictionary<string, SerializedIntegerVariable[]>> _cache = new Dictionary<string, Dictionary<string, SerializedIntegerVariable[]>>();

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

        void GatewayInterface.IStageDataCache.Update(string saveFilePath)
        {
        }

        void GatewayInterface.IStageDataCache.Delete(string saveFilePath, string stageId)
        {
        }

        void GatewayInterface.IStageDataCache.LoadAll(string saveFilePath)
        {
        }
    }
}
