using Xunit;

// The tests share the program's static hooks and singletons: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
