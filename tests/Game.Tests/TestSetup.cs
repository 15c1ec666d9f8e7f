// The engine stand-in is static and single-threaded, as Unity is: the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
