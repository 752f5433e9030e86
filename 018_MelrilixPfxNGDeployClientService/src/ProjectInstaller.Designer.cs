namespace Melrilix.Pfx.NGDeploy.Client.Service.Update
{
    partial class ProjectInstaller
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainServiceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            this.updateServiceInstaller = new System.ServiceProcess.ServiceInstaller();
            // 
            // mainServiceProcessInstaller
            // 
            this.mainServiceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.mainServiceProcessInstaller.Password = null;
            this.mainServiceProcessInstaller.Username = null;
            // 
            // updateServiceInstaller
            // 
            this.updateServiceInstaller.DisplayName = "IU Update Service";
            this.updateServiceInstaller.ServiceName = "IUUpdateService";
            this.updateServiceInstaller.ServicesDependedOn = new string[] {
        ""};
            this.updateServiceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.mainServiceProcessInstaller,
            this.updateServiceInstaller});

        }

        #endregion

        private System.ServiceProcess.ServiceProcessInstaller mainServiceProcessInstaller;
        private System.ServiceProcess.ServiceInstaller updateServiceInstaller;
    }
}
