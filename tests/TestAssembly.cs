// The client keeps its configuration (server URLs, environment, process state) in static classes, so test classes
// run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
