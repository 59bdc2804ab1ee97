/*
 * Keeps the stage initialization interactor given to its constructor, and the public setter lets
 * callers replace it later.
 */
using ST.Save.ApplicationBusinessRules;
using ST.Stage.ApplicationBusinessRules;

namespace ST.Save.FrameWorks_Drivers
{
    public class SceneLoader
    {
        public StageInitializeInteractor _stageInitializeInteractor { get; set; } 
        
        public SceneLoader(StageInitializeInteractor stageInitializeInteractor)
        {
            _stageInitializeInteractor = stageInitializeInteractor;
        }
    }
}
