/*
 * Registers trust for four Office add-in deployment manifests in the install folder given by
 * PFXTargetDir, so they can load without a trust prompt. On install it first demands full trust.
 * It then handles Excel, Word, PowerPoint and Outlook in turn: it builds each manifest's URI, adds
 * an inclusion-list entry pairing that URI with the matching public key constant, and records the
 * URI in the installer state. On uninstall it reads those saved URIs back and removes the matching
 * entries. Any failure stops the sequence, so later applications are not registered.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Security;
using System.Security.Permissions;
using Microsoft.VisualStudio.Tools.Office.Runtime.Security;

namespace OfficeAddinFrameworkInstaller
{
    /// <summary>
    /// RunInstaller(true) lets setup's custom actions find and run this installer alongside
    /// FrameworkConfigurationInstaller, which reads the same PFXTargetDir parameter.
    /// </summary>
    [RunInstaller(true)]
    public class TrustInstaller : Installer
    {
        /// <summary>
        /// This method runs on install.
        /// </summary>
        /// <param name="stateSaver"></param>
        protected override void OnAfterInstall(IDictionary stateSaver)
        {

            // UserInclusionList.Add requires the caller to be fully trusted. Demand full trust here, and translate the
            // security exception into a message explaining how the current user can complete the action.
            try
            {
                SecurityPermission securityPermission = new SecurityPermission(PermissionState.Unrestricted);
                securityPermission.Demand();
            }
            catch (SecurityException)
            {
                throw new InstallException("You have insufficient privileges to register a trust relationship. Start Office applications and confirm the trust dialog to run the addin.");
            }

            // A missing PFXTargetDir makes Path.Combine throw an ArgumentNullException rather than
            // one of the InstallException messages below.
            string installDirectory = Context.Parameters["PFXTargetDir"];
            Uri excelEntryAddress;
            Boolean excelResult = Uri.TryCreate(System.IO.Path.Combine(installDirectory, "Melrilix.Pfx.OfficeAddin.Core.Excel.vsto"), UriKind.RelativeOrAbsolute, out excelEntryAddress);
            if (!excelResult)
            {
                throw new InstallException("The location of the deployment manifest for Excel Addin Framework is missing or invalid.");
            }

            // Each application's manifest is paired with its own key constant; the pairing must
            // stay matched by application.
            AddInSecurityEntry excelEntryKey = new AddInSecurityEntry(excelEntryAddress, RSA_PublicKey_Excel);
            UserInclusionList.Add(excelEntryKey);
            // The URI, not the entry, is saved because UserInclusionList.Remove takes the manifest
            // URI. These state keys must match the ones read in OnBeforeUninstall.
            stateSaver.Add("entryKeyExcel", excelEntryAddress);


            Uri wordEntryAddress;
            Boolean wordResult = Uri.TryCreate(System.IO.Path.Combine(installDirectory, "Melrilix.Pfx.OfficeAddin.Core.Word.vsto"), UriKind.RelativeOrAbsolute, out wordEntryAddress);
            if (!wordResult)
            {
                throw new InstallException("The location of the deployment manifest for Word Addin Framework is missing or invalid.");
            }

            AddInSecurityEntry wordEntryKey = new AddInSecurityEntry(wordEntryAddress, RSA_PublicKey_Word);
            UserInclusionList.Add(wordEntryKey);
            stateSaver.Add("entryKeyWord", wordEntryAddress);


            Uri powerPointEntryAddress;
            Boolean powerPointResult = Uri.TryCreate(System.IO.Path.Combine(installDirectory, "Melrilix.Pfx.OfficeAddin.Core.PowerPoint.vsto"), UriKind.RelativeOrAbsolute, out powerPointEntryAddress);
            if (!powerPointResult)
            {
                throw new InstallException("The location of the deployment manifest for PowerPoint Addin Framework is missing or invalid.");
            }

            AddInSecurityEntry powerPointEntryKey = new AddInSecurityEntry(powerPointEntryAddress, RSA_PublicKey_PowerPoint);
            UserInclusionList.Add(powerPointEntryKey);
            stateSaver.Add("entryKeyPowerPoint", powerPointEntryAddress);

            Uri outlookEntryAddress;
            Boolean outlookResult = Uri.TryCreate(System.IO.Path.Combine(installDirectory, "Melrilix.Pfx.OfficeAddin.Core.Outlook.vsto"), UriKind.RelativeOrAbsolute, out outlookEntryAddress);
            if (!outlookResult)
            {
                throw new InstallException("The location of the deployment manifest for Outlook Addin Framework is missing or invalid.");
            }

            AddInSecurityEntry outlookEntryKey = new AddInSecurityEntry(outlookEntryAddress, RSA_PublicKey_Outlook);
            UserInclusionList.Add(outlookEntryKey);
            stateSaver.Add("entryKeyOutlook", outlookEntryAddress);

            // The base call comes after all four entries are added, so AfterInstall handlers see
            // the finished registration.
            base.OnAfterInstall(stateSaver);
        }

        /// <summary>
        /// This method runs at uninstall.
        /// </summary>
        /// <param name="savedState"></param>
        protected override void OnBeforeUninstall(IDictionary savedState)
        {
            // The null check skips an application whose URI was never saved, for example when
            // install stopped partway.
            Uri excelEntryKey = (Uri)savedState["entryKeyExcel"];
            if (excelEntryKey != null)
            {
                UserInclusionList.Remove(excelEntryKey);
            }

            Uri wordEntryKey = (Uri)savedState["entryKeyWord"];
            if (wordEntryKey != null)
            {
                UserInclusionList.Remove(wordEntryKey);
            }

            Uri powerPointEntryKey = (Uri)savedState["entryKeyPowerPoint"];
            if (powerPointEntryKey != null)
            {
                UserInclusionList.Remove(powerPointEntryKey);
            }

            Uri outlookEntryKey = (Uri)savedState["entryKeyOutlook"];
            if (outlookEntryKey != null)
            {
                UserInclusionList.Remove(outlookEntryKey);
            }

            base.OnBeforeUninstall(savedState);
        }

        /// <summary>
        /// Commit only defers to the base Installer; no inclusion entries are touched here.
        /// </summary>
        public override void Commit(IDictionary savedState)
        {
            base.Commit(savedState);
        }

        /// <summary>
        /// Rollback also only defers to the base Installer; inclusion entries are removed only in
        /// OnBeforeUninstall.
        /// </summary>
        public override void Rollback(IDictionary savedState)
        {
            base.Rollback(savedState);
        }

        /// <summary>
        /// XML-format RSA public keys, holding a modulus and an exponent, one for each
        /// application's manifest and passed unchanged to AddInSecurityEntry.
        /// </summary>
        private const string RSA_PublicKey_Excel = @"<RSAKeyValue><Modulus>kGvz2S3f3k52BOstuD1swma2sti2jpFuJJjf3twGxZOp0sxRQu5TXSmXU/nRjtdOXMm2vK7S2+s8fcpIa+vrW4ybb7NZwpnQiNAKx1quIKPj5kXeG+dHwMN/OtkX+hqzm04/DjGUvOvVeIW2ShI+YIhc51iugII4oDAg9SL3nek=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        private const string RSA_PublicKey_Word = @"<RSAKeyValue><Modulus>0EPaRbi96iBd1UeCiEBjMZQPMLAkB18o0N6hGtzNOdpjxi9j2caR+JwQ8CFfeNZgv+52a6HSwRGWXlmuuTtXl+0RQP4waHpTOIsonTn9yxuKZBUDfJMwDdr/bnxPXLp2r+dtJZKMIVXAv9HF/LP0aZcLZhqDYzJ2g2B0U0NV/Jk=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        private const string RSA_PublicKey_PowerPoint = @"<RSAKeyValue><Modulus>yc0HXHywb2gqSsL+BtS+G0uoVkdGzl18rDfXn4BA4ktrJv3xrgCA+j3pxeGR5uN2vgbzxhCtNNIK6ZmP55WXygG4dNRhSosn+4KGpp1t3IvbDfAFdsyTSiUNkY1/h4y1QX7yU9K5WkVjT0uiS5y8o5yLEkC8FfwTYOQvwfY3308=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        private const string RSA_PublicKey_Outlook = @"<RSAKeyValue><Modulus>2yNsoyNR078V+48eyG6VJs0TG95bLhZP7i8QrUqHmXWVrRCf9WjpCtKgeVlgLQt52u1AX5Ab9YxPeb1E+JSjl/AqfoCXO5xOvr3CWOLLOdsdHtSYKDjfQ7H+IlkZglHEW+tfI0E3SNw7cXp3/B1scxWAD33dBW3GJwTuCJLocts=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
    }
}
