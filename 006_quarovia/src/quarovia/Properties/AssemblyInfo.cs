using System.Runtime.CompilerServices;

// The shared test project reads the program's internal models (IoModel).
[assembly: InternalsVisibleTo("Tests")]
