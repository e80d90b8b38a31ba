using Xunit;

// Logger.LoggerImpl and MainThreadDispatcher are static: tests that set them must not overlap.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
