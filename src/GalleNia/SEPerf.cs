/*
 * Provides named start and end markers whose bodies are empty, so every call does nothing.
 */
namespace GalleNia
{
    class SEPerf
    {
        public static void Start(string name)
        {
        }

        public static void End(string name)
        {
        }
    }
}
