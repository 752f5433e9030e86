/*
 * Registers one IUUpdateService instance with the service control manager through ServiceBase.Run,
 * which then drives OnStart and OnStop and returns only when the service ends.
 */
using Melrilix.Pfx.NGDeploy.Client.Common;
using System.Configuration.Install;
using System.ServiceProcess;

namespace Melrilix.Pfx.NGDeploy.Client.Service.Update
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[]
            {
                new IUUpdateService()
            };
            ServiceBase.Run(ServicesToRun);
        }
    }
}
