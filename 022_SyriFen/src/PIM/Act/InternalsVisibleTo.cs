using System.Runtime.CompilerServices;

// The tests build the Act!, Lotus Notes and Google folders directly with their service provider
// and session: under Mono the sources themselves cannot load (IPIMSource names WPF's IDataObject).
[assembly: InternalsVisibleTo("Elderix.Communicator.PIM.Tests")]
