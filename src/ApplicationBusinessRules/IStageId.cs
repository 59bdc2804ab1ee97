namespace ST.Save.ApplicationBusinessRules
{
    public interface IStageId
    {
        /// <summary>
        /// The id of the stage in play.
        /// </summary>
        string GetCurrentId();
    }
}
