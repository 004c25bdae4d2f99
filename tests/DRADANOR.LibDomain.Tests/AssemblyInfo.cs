// The library keeps process-wide state (settings cache, logger, files under the app folder),
// so the test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
