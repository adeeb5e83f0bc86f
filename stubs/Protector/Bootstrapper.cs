// Stand-in for the protector's start-up calls: they do nothing here.
namespace Bootstrap
{
    public static class Bootstrapper
    {
        public static void NLD8WrKzeTwCf()
        {
        }

        public static void Initialize()
        {
        }
    }
}
