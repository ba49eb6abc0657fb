using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("MapServices.Tests")]
