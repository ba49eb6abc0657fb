using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Spotter.Tests")]
