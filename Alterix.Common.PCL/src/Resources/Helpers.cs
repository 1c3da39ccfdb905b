/*
 * Provides a static factory that builds a new Messages instance on every call, with no caching.
 */
namespace Alterix.Common.PCL.Resources {
    public class Helpers {
        public Helpers() {
        }

        public static Messages CreateNewResourceInstance() {
            return new Messages();
        }
    }
}
