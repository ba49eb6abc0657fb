// The tests reach the browser's internal data classes (the cache, the key-list worker) behind the engine's licence check.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Browser.Tests")]
