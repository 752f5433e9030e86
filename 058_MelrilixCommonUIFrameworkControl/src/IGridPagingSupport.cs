/*
 * Contract for loading all rows or the next page, cancellable through a flag.
 */
namespace Melrilix.CommonUIFramework.Controls.Interface
{
    public interface IGridPagingSupport
    {
        void GetAll();
        void GetNext(int pageSize);        
        
        bool IsGetCancelled { get; set; }
    }
}
