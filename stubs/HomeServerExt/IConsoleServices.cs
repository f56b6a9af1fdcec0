// Stand-in for the Windows Home Server console's extensibility interface, which the console hands
// to the tabs it loads. Only the member that BriteLor calls is here.

namespace Microsoft.HomeServer.Extensibility
{
    /// <summary>
    /// Services the console offers to a tab.
    /// </summary>
    public interface IConsoleServices
    {
        /// <summary>
        /// Opens a web address or a folder share path from the console.
        /// </summary>
        void OpenUrl(string url);
    }
}
