/*
 * Declares the view side of an update layout, linked to a presentation model whose View property
 * refers back to this interface.
 */
namespace Melrilix.Pfx.NgDeploy.Client.OPServerCommon
{
    using Microsoft.Practices.Unity;
    using Infrastructure;
    using System.Windows;

    public interface IOPUpdateUILayout
    {
        IOPUpdateUILayoutPresentationModel Model { get; set; }

        IUType IUInstallType { get; set; }

        IUnityContainer Container { get; set; }        


    }
}
