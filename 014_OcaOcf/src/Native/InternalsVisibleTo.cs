using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Oca.Tests")]
