/*
 * Holds one static Ninject kernel built from Bindings; Wire must run before any Resolve, since the
 * kernel field stays null until then.
 */
using Ninject;
using Ninject.Modules;

namespace SharpCrossSection.Options
{
    public class CompositionRoot
    {
        private static IKernel _ninjectKernel;

        public static void Wire()
        {
            _ninjectKernel = new StandardKernel(new Bindings());
        }

        public static T Resolve<T>()
        {
            return _ninjectKernel.Get<T>();
        }
    }
}
