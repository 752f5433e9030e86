/*
 * Wraps a folder node and exposes the model folder through a typed Folder property, adding no
 * other behavior.
 */
using Dalrilia.Model;
using Dalrilia.DataAccessLayer;

namespace Dalrilia.ViewModel
{
    public class FolderViewModel : NodeViewModel<Folder>
    {
		public Folder Folder
		{
			get
			{
				return ForecastEntity;
			}
		}

        public FolderViewModel(Folder folder)
            : base(folder)
        {
			
        }
    }
}
