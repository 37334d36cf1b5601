/*
 * Hands out a new Spring-backed IContainer on each GetContainer call.
 */
namespace TELBENIX.Framework.DI
{
    internal class ContainerFactory
    {
        public static IContainer GetContainer()
        {
            return new SpringContainer();
        }
    }
}
