/*
 * Gives the current stage id by reading the id of the last stage in a stage history passed in at
 * construction.
 */
using ST.Save.ApplicationBusinessRules;
using ST.Stage.ApplicationBusinessRules;

namespace ST.Save.FrameWorks_Drivers
{
    public class StageId : IStageId
    {
        public StageHistory _stageHistory { get; set; }

        public StageId(StageHistory stageHistory)
        {
            _stageHistory = stageHistory;
        }

        /// <summary>
        /// Reads the history on every call instead of caching, and subclasses may override it.
        /// </summary>
        public virtual string GetCurrentId()
        {
            return _stageHistory.LastStage.StageId;
        }
    }
}
