using Xunit;

// The program's managers are process-wide singletons (DependencyManager, PluginManager, PageServiceManager):
// test groups that wire them run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
