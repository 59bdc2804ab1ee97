using ST.Save.ApplicationBusinessRules.GatewayInterface;

namespace ST.Save.ApplicationBusinessRules
{
    public class LoadInteractor
    {
        public IStageDataCache _stageDataCache;

        public LoadInteractor(IStageDataCache stageDataCache)
        {
            _stageDataCache = stageDataCache;
        }

        /// <summary>
        /// Loads the stage data cache from the given save file.
        /// </summary>
        public void Load(string saveFileName)
        {
            _stageDataCache.LoadAll(saveFileName);
        }
    }
}
