using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Ixdalin.Omneo.Gui.Tests")]
