/*
 * Records each entered stage id in a list, appending repeats too, so LastStage gives the most
 * recent entry.
 */
using System.Collections.Generic;

namespace ST.Stage.ApplicationBusinessRules
{
    /// <summary>
    /// The stages entered, in order; LastStage is the newest.
    /// </summary>
    public class StageHistory
    {
        public class Stage
        {
            public Stage(string stageId)
            {
                StageId = stageId;
            }

            public string StageId { get; }
        }

        public List<Stage> _stages = new List<Stage>();

        /// <summary>
        /// Throws ArgumentOutOfRangeException before any Enter, as the list starts empty.
        /// </summary>
        public Stage LastStage => _stages[_stages.Count - 1];

        public void Enter(string stageId)
        {
            _stages.Add(new Stage(stageId));
        }
    }
}
