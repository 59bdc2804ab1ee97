/*
 * Declares a way to store a value of any type under a name.
 */
namespace ST.Save.ApplicationBusinessRules
{
    public interface ISaveFile
    {
        void Save<T>(string name, T t);
    }
}
