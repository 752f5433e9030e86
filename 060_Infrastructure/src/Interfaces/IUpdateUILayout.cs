/*
 * Update view contract: its presentation model, IUType, Unity container, and its update
 * PFXDataGrid.
 */
namespace Infrastructure.Interfaces
{
    using MELRILIX.CommonUIFramework.Controls;

    using Microsoft.Practices.Unity;

    public interface IUpdateUILayout
    {
        IUpdateUILayoutPresentationModel Model { get; set; }

        IUType IUInstallType { get; set; }

        IUnityContainer Container { get; set; }

        PFXDataGrid UpdateDatagrid { get; set; }
    }
}
