/*
 * Holds no state; its only constructor takes no arguments and runs no code.
 */
namespace pfNet
{
    public class PocketPC
    {
        public PocketPC()
        {
        }
    }
}
