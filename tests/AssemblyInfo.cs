using Xunit;

// The library keeps its state in statics (demo flag, fan caches, helper processes): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
