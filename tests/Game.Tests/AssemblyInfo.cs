// The tests share one engine loop, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
