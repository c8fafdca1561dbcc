// The stand-in engine's internals are open to the host (the engine's part) and to the tests that drive it.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Host")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Game.Tests")]
