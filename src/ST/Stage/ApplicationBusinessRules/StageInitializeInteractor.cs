/*
 * Declares a class with no members, so it holds no state.
 */
namespace ST.Stage.ApplicationBusinessRules
{
    public class StageInitializeInteractor
    {
    }
}
