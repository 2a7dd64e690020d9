using System.Runtime.CompilerServices;

// The tests reach DatabaseHelper and the other internal classes under Mono.
[assembly: InternalsVisibleTo("Tests")]
