/*
 * Three test classes exercise the shared helper library. LoggingAndErrorTests capture LogHelper
 * output through a Trace listener, and they check how IUExceptionHelper builds codes and messages
 * and how the "Service Policy" exception policy turns exceptions into faults. ProductIdentityTests
 * check product token and key mapping, release-manifest reading from a resource embedded in this
 * assembly, and the Utils rules. NamedPipeTests send two messages from a client to a server on a
 * unique pipe name and check the connect and running flags before and after CleanUp.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Melrilix.Pfx.NGDeploy.Shared.Helper.Exceptions;
using Melrilix.Pfx.NGDeploy.Shared.Helper.NamedPipe;
using Xunit;

// One test at a time: the plug-in and handler assemblies that the tests load while others run
// have been seen to stop Mono's loader.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Melrilix.Pfx.NGDeploy.Shared.Helper.Tests
{
    public class LoggingAndErrorTests
    {
        [Fact]
        public void LogHelperWritesThroughTheInfrastructureLoggerUnderItsCategories()
        {
            var text = new StringWriter();
            var listener = new TextWriterTraceListener(text);
            // The listener is added only for these three calls and removed in the finally block,
            // so later tests do not write into this StringWriter.
            Trace.Listeners.Add(listener);
            try
            {
                LogHelper.LogHelperInstance.WriteErrorLog("Download", "page 3 failed");
                LogHelper.LogHelperInstance.WriteAuditLog("Install", "started");
                LogHelper.LogHelperInstance.WriteVerboseLog("Verbose", "not without the VerboseLogging setting");
            }
            finally { Trace.Listeners.Remove(listener); }

            var log = text.ToString();
            Assert.Contains("page 3 failed", log);
            // The error entry is expected to carry the IUClientError category.
            Assert.Contains("IUClientError", log);
            Assert.Contains("Install:started", log);
            // The verbose entry must not appear, because the VerboseLogging setting is not turned
            // on here.
            Assert.DoesNotContain("not without the VerboseLogging setting", log);
        }

        [Fact]
        public void ErrorCodesCarryTheirNumberAndMapToMessages()
        {
            // Codes are built as "PFXIUM" followed by the constant's number.
            Assert.Equal("PFXIUM71002", IUExceptionHelper.GetErrorCode(IUExceptionHelper.IUErrorConstant.InvalidAccountNo));
            Assert.Equal("PFXIUM71118", IUExceptionHelper.GetErrorCode(IUExceptionHelper.IUErrorConstant.InvalidReleaseManifestFile));
            Assert.Equal("PFXIUM18032", IUExceptionHelper.GetSqlServerErrorCode(IUExceptionHelper.SqlErrorConstant.DatabaseError));
            // A semicolon separates the code from a detail, and the detail is appended after the
            // message with a space.
            Assert.Equal("Invalid Account number. 123", IUExceptionHelper.GetErrorMessage("PFXIUM71002;123"));
            Assert.Equal("Sql/Database connection error. To get more detail please check server log.", IUExceptionHelper.GetErrorMessage("PFXIUM18006"));
            // The code returned with an extra argument comes back from GetErrorMessage unchanged
            // as "PFXIUM71002,x", unlike the semicolon form above.
            Assert.Equal("PFXIUM71002,x", IUExceptionHelper.GetErrorMessage(IUExceptionHelper.GetErrorCode(IUExceptionHelper.IUErrorConstant.InvalidAccountNo, "x")));
            var thrown = Assert.Throws<DataValidationException>(() => IUExceptionHelper.ThrowValidationException(IUExceptionHelper.IUErrorConstant.InvalidProductToken, "t"));
            // The thrown message uses the semicolon form: the code, then ";t".
            Assert.Equal("PFXIUM71104;t", thrown.Message);
        }

        [Fact]
        public void TheServicePolicyTurnsUnexpectedExceptionsIntoUnknownFaults()
        {
            // An unexpected exception becomes a typed fault with the unknown code PFXIUM71000, and
            // the original text is kept out of the fault's message.
            var fault = Assert.Throws<FaultException<IUServiceFaultContract>>(() => ExceptionPolicy.HandleException(new InvalidOperationException("connection string"), "Service Policy"));
            Assert.Equal("PFXIUM71000", fault.Detail.ErrorCode);
            Assert.DoesNotContain("connection string", fault.Message);

            var own = new FaultException("Account locked");
            // A FaultException is rethrown as the same instance rather than being wrapped.
            Assert.Same(own, Assert.Throws<FaultException>(() => ExceptionPolicy.HandleException(own, "Service Policy")));
        }
    }

    public class ProductIdentityTests
    {
        [Fact]
        public void TokensAndKeysMapBothWays()
        {
            var token = ProductTokenHelper.GetProductToken(IUProductKeyEnum.ActiveDirectorySynchronizationComponent);
            // A token is the product's display name, then "#", then a GUID.
            Assert.Equal("Active Directory Synchronization Component#453C4E22-A191-40F0-A533-75D87F6BEC1B", token);
            // The lookup ignores case and any spaces around the token.
            Assert.Equal(IUProductKeyEnum.ActiveDirectorySynchronizationComponent, ProductTokenHelper.GetProductKey(" " + token.ToUpperInvariant() + " "));
            // A token with no mapping falls back to NewProduct instead of throwing.
            Assert.Equal(IUProductKeyEnum.NewProduct, ProductTokenHelper.GetProductKey("Unknown#0"));
            Assert.Equal(token, ProductTokenHelper.GetProductTokenByKeyString("activedirectorysynchronizationcomponent"));
            // OIK14 has no token mapping, so a validation exception is thrown whose message is the
            // bare code with no detail.
            var missing = Assert.Throws<DataValidationException>(() => ProductTokenHelper.GetProductToken(IUProductKeyEnum.OIK14));
            Assert.Equal(IUExceptionHelper.GetErrorCode(IUExceptionHelper.IUErrorConstant.ProductKeyNotAvailableInMapping), missing.Message);
        }

        [Fact]
        public void TheReleaseManifestIsReadFromTheShippedResource()
        {
            var folder = Path.Combine(Path.GetTempPath(), "manifest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // Copies the named resource embedded in this test assembly into the folder, where
                // the manifest helper then reads it.
                ResourceHelper.ExtractResources(folder, typeof(ProductIdentityTests).Assembly, "ReleaseManifest.xml");
                var manifest = new ReleaseManifestHelper(Path.Combine(folder, "ReleaseManifest.xml"));

                Assert.Equal(IUProductKeyEnum.ActiveDirectorySynchronizationComponent, ProductTokenHelper.GetProductKey(manifest.ProductToken));
                Assert.Equal(new Guid("0D6F2A8E-1B1C-4E7A-9F51-2C1E0A6B7C11"), manifest.ProductCode);
                Assert.Equal(new Version(2, 1, 300, 4), manifest.NewReleaseVersion);
                Assert.Equal(new Version(2, 1, 0, 0), manifest.BaseReleaseVersion);
                Assert.Equal("Tax2025", manifest.ReleaseName);
                Assert.Equal("TaxClient.msm", manifest.MergeModuleFileName);

                // A resource name that is not embedded raises an ApplicationException.
                Assert.Throws<ApplicationException>(() => ResourceHelper.ExtractResources(folder, typeof(ProductIdentityTests).Assembly, "Other.xml"));
                var absent = Assert.Throws<DataValidationException>(() => new ReleaseManifestHelper(Path.Combine(folder, "none.xml")));
                // A missing manifest file raises this code, followed by a detail after the
                // semicolon.
                Assert.StartsWith("PFXIUM71116;", absent.Message);
            }
            finally { Directory.Delete(folder, true); }
        }

        [Fact]
        public void UtilsRules()
        {
            // The code letter is read without regard to case, and an empty code gives Deprecated.
            Assert.Equal(ProductServerStateEnum.Active, Utils.GetProductStateFromCode("a"));
            Assert.Equal(ProductServerStateEnum.Inactive, Utils.GetProductStateFromCode("I"));
            Assert.Equal(ProductServerStateEnum.Deprecated, Utils.GetProductStateFromCode(""));
            Assert.Equal(IUComponentType.IUServer, Utils.GetIUComponentType(new Guid(IUManagerProductConstants.iuServerProductGuid)));
            // Any GUID other than the server's is treated as a client.
            Assert.Equal(IUComponentType.IUClient, Utils.GetIUComponentType(Guid.NewGuid()));
            Assert.Equal(new Guid(IUManagerProductConstants.iuInstallerClientProductGuid), Utils.GetIUManagerGuid(DeploymentPlatform.Online));
            // DLM has no manager GUID, so Guid.Empty comes back.
            Assert.Equal(Guid.Empty, Utils.GetIUManagerGuid(DeploymentPlatform.DLM));
            // No IU manager is installed here (no Windows Installer): the fallbacks apply.
            Assert.Equal(IUManagerType.Client, Utils.GetIUManagerType());
            // An empty Version, 0.0, is the fallback when no manager version can be read.
            Assert.Equal(new Version(), Utils.GetIUManagerVersion());
            // "True" and "F" are parsed by CharToBool, and true is written back as the character
            // 'T'.
            Assert.True(Utils.CharToBool("True") && !Utils.CharToBool("F") && Utils.BooleanToChar(true) == 'T');

            var folder = Path.Combine(Path.GetTempPath(), "force-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            var file = Path.Combine(folder, "sub", "ro.txt");
            File.WriteAllText(file, "abc");
            File.SetAttributes(file, FileAttributes.ReadOnly);
            // The checksum is read from a file that is already read-only and is compared as
            // uppercase hex.
            Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", Utils.GetCheckSum(file));
            // Deletes everything under the folder, including the read-only file in the subfolder,
            // and then the folder itself.
            Utils.ForceDeleteDirectoryFiles(folder);
            Assert.False(Directory.Exists(folder));
        }
    }

    public class NamedPipeTests
    {
        [Fact]
        public void MessagesSentByTheClientReachTheServerInOrder()
        {
            // A unique pipe name keeps this run from colliding with other pipes and with earlier
            // runs.
            var name = "iu-test-" + Guid.NewGuid().ToString("N");
            var received = new System.Collections.Concurrent.BlockingCollection<string>();
            var server = new NamedPipeServerService();
            server.MessageReceived += message => received.Add(Encoding.ASCII.GetString(message));
            server.Start(name);
            var client = new NamedPipeClientService();
            try
            {
                client.Connect(name);
                Assert.True(client.Connected);
                client.SendMessage(Encoding.ASCII.GetBytes("AutoInstall"));
                // The two messages are sent one after the other, and the server must hand them
                // over in that order.
                client.SendMessage(Encoding.ASCII.GetBytes("NotifyInstall"));

                string first, second;
                Assert.True(received.TryTake(out first, 5000));
                Assert.True(received.TryTake(out second, 5000));
                Assert.Equal("AutoInstall", first);
                Assert.Equal("NotifyInstall", second);
                // The server still reports that it is running after it has handled both messages.
                Assert.True(server.Running);
            }
            finally
            {
                client.Disconnect();
                server.CleanUp();
            }
            // CleanUp stops the server, so Running is now false.
            Assert.False(server.Running);

            var nobody = new NamedPipeClientService();
            nobody.Connect(name);
            // Connecting when no server is listening leaves Connected false instead of throwing.
            Assert.False(nobody.Connected);
        }
    }
}
