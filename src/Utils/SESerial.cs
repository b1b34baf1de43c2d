/*
 * isPro ignores all state and always returns false.
 */
using Utils;

namespace Utils
{
        public class SESerial
        {
                public static bool isPro() {
                        return false;
                }
        }
}
