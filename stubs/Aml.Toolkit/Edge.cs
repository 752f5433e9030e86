// Stand-in for Edge of the Aml.Toolkit library, which no registry serves: only the member that
// this code calls (EdgeComparer reads Length). It is compiled into the Aml.Toolkit assembly by
// 062_AmlToolkitViewModelGraph/Aml.Toolkit.csproj, beside the library's own EdgeComparer.
namespace Aml.Toolkit.ViewModel.Graph
{
    /// <summary>An edge of the link-line graph.</summary>
    public class Edge
    {
        /// <summary>Gets or sets the length of the edge.</summary>
        public double Length { get; set; }
    }
}
