/*
 * Declares a class with no members, holding no state or behaviour.
 */
namespace ST.UIManager
{
    public class RetreatLoadMenu
    {
    }
}
