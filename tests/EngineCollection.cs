using Xunit;

// Tests that touch the engine's global state (frame loop, scene, statics) run one at a time.
[CollectionDefinition("Engine", DisableParallelization = true)]
public class EngineCollection
{
}
