/*
 * On Awake, registers this component with the stage data cache, prepares the permanent stage data,
 * loads the cache from the permanent and temporary stage data together, and then saves the
 * permanent data. All three fields must be assigned before Awake runs, or the first call fails
 * with a NullReferenceException.
 */
using ST.Save.ApplicationBusinessRules;
using ST.Save.ApplicationBusinessRules.GatewayInterface;
using UnityEngine;

namespace ST.Save.FrameWorks_Drivers
{
    public class StageDataLoader : MonoBehaviour
    {
        public IStageDataCache _stageDataCache;

        public IPermanentStageData _permanentStageData;

        public CurrentSaveData _currentSaveData;

        #region Awake
        /// <summary>   
        /// アプリ起動時に作られたタイミングが早いMonoBehaviourにアタッチして、ステージデータキャッシュを更新できるようにする    
        /// </summary>
        ///
        /// <remarks>
        /// stageDataCacheとの循環参照の防止、
        /// permanentStageDataの中すべてのstageIdを探すとメモリをたくさん消費してしまうのを防止、
        /// </remarks> 
        // Called when the script instance is being loaded.
        public void Awake()
        {
            // 自身をReplaceableStageDataLoaderに登録 
            _stageDataCache.ReplaceableStageDataLoader = this;
            // 永続ステージデータ取得
            _permanentStageData.CreateMaxCacheSize();
            // Read only after CreateMaxCacheSize, so the cache is filled from the prepared
            // permanent data.
            var permanentStageData = _permanentStageData.GetCopyPermanentStageData();
            // 一時ステージデータを取得する
            var temporaryStageData = _currentSaveData.GetTemporaryStageData();
            // The permanent data is saved only after this load has run.
            _stageDataCache.LoadDataArray(permanentStageData, temporaryStageData);
            // このタイミングでセーブしなければ、キャッシュが壊れて永続ステージデータが1個欠ける
            _permanentStageData.SavePermanentStageData();
        }
        #endregion
    }
}
