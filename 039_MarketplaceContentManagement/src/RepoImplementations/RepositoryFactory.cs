/*
 * Lazily creates an AwsRepository on the first read of Instance and returns that same object on
 * every later read.
 */
using MarketplaceContentManagement.Interfaces;

namespace MarketplaceContentManagement.RepoImplementations
{
    public class RepositoryFactory
    {
        private static IAppStoreRepository _instance;

        public static IAppStoreRepository Instance => _instance ?? (_instance = new AwsRepository());
    }
}
