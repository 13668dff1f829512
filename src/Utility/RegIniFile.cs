/*
 * Declares a class with only an empty parameterless constructor.
 */
namespace Utility
{
    public class RegIniFile
    {
        public RegIniFile()
        {
           

        }


    }
}
