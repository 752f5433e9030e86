#pragma warning disable 1591

namespace Melrilix.Pfx.NGDeploy.Shared.Helper.UpdateWcfService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="UpdateWcfService.IUpdateWcfService")]
    public interface IUpdateWcfService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/InstallUpdateOperation", ReplyAction="http://tempuri.org/IUpdateWcfService/InstallUpdateOperationResponse")]
        void InstallUpdateOperation(string patchFile, System.Guid productCode, bool isLastPatch, string productInstallLocation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/UnInstallUpdateOperation", ReplyAction="http://tempuri.org/IUpdateWcfService/UnInstallUpdateOperationResponse")]
        void UnInstallUpdateOperation(System.Guid packageCode, System.Guid productCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/ExecuteHotfix", ReplyAction="http://tempuri.org/IUpdateWcfService/ExecuteHotfixResponse")]
        void ExecuteHotfix();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/SaveHotfixInfo", ReplyAction="http://tempuri.org/IUpdateWcfService/SaveHotfixInfoResponse")]
        bool SaveHotfixInfo(SaveHotfixInfo[] saveHotfixInfoList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/InstallRootCertificate", ReplyAction="http://tempuri.org/IUpdateWcfService/InstallRootCertificateResponse")]
        bool InstallRootCertificate();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/DeletePatchInfoXML", ReplyAction="http://tempuri.org/IUpdateWcfService/DeletePatchInfoXMLResponse")]
        bool DeletePatchInfoXML();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/WriteInstallSource", ReplyAction="http://tempuri.org/IUpdateWcfService/WriteInstallSourceResponse")]
        void WriteInstallSource(InstallSourceMetaData installSourceInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/ReadInstallSource", ReplyAction="http://tempuri.org/IUpdateWcfService/ReadInstallSourceResponse")]
        InstallSourceMetaData ReadInstallSource();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/CopyLocalPacakgeToInstallCache", ReplyAction="http://tempuri.org/IUpdateWcfService/CopyLocalPacakgeToInstallCacheResponse")]
        void CopyLocalPacakgeToInstallCache(System.Collections.Generic.Dictionary<string, string> missingFileList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/ReadProductXML", ReplyAction="http://tempuri.org/IUpdateWcfService/ReadProductXMLResponse")]
        Product ReadProductXML(string productName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/SaveProductXMLToSetupLocation", ReplyAction="http://tempuri.org/IUpdateWcfService/SaveProductXMLToSetupLocationResponse")]
        void SaveProductXMLToSetupLocation(Product productData, string productName, string destinationPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/WriteToRegistry", ReplyAction="http://tempuri.org/IUpdateWcfService/WriteToRegistryResponse")]
        void WriteToRegistry(string subkey, string value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/DeleteFromRegistry", ReplyAction="http://tempuri.org/IUpdateWcfService/DeleteFromRegistryResponse")]
        void DeleteFromRegistry(string subkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/StartService", ReplyAction="http://tempuri.org/IUpdateWcfService/StartServiceResponse")]
        bool StartService(string serviceName, string machineName, string userName, string passWord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/StopService", ReplyAction="http://tempuri.org/IUpdateWcfService/StopServiceResponse")]
        bool StopService(string serviceName, string machineName, string userName, string passWord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/RestartService", ReplyAction="http://tempuri.org/IUpdateWcfService/RestartServiceResponse")]
        bool RestartService(string serviceName, string machineName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateWcfService/DeleteFileWithPrivilege", ReplyAction="http://tempuri.org/IUpdateWcfService/DeleteFileWithPrivilegeResponse")]
        bool DeleteFileWithPrivilege(string fileType, string fileNameorPath, global::Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context);
    }
}

namespace WindowsInstaller
{
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>Constants that indicate how MsiOpenPackage treats the package that it opens.</summary>
    [TypeIdentifier("000C1092-0000-0000-C000-000000000046", "WindowsInstaller.MsiInstallType")]
    public enum MsiInstallType
    {
        msiInstallTypeDefault,
        msiInstallTypeNetworkImage,
        msiInstallTypeSingleInstance
    }

    [TypeIdentifier("000C1092-0000-0000-C000-000000000046", "WindowsInstaller.MsiOpenDatabaseMode")]
    public enum MsiOpenDatabaseMode
    {
        msiOpenDatabaseModeReadOnly,
        msiOpenDatabaseModeTransact,
        msiOpenDatabaseModeDirect,
        msiOpenDatabaseModeCreate,
        msiOpenDatabaseModeCreateDirect,
        msiOpenDatabaseModePatchFile = 32
    }

    [ComImport]
    [Guid("000C109D-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeIdentifier]
    public interface Database
    {
        [IndexerName("SummaryInformation")]
        [DispId(2)]
        SummaryInfo this[[In] int UpdateCount = 0]
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        View OpenView([MarshalAs(UnmanagedType.BStr), In] string Sql);
    }

    [TypeIdentifier]
    [Guid("000C1093-0000-0000-C000-000000000046")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Record
    {
        [IndexerName("StringData")]
        [DispId(1)]
        string this[[In] int Field]
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        [DispId(0)]
        int FieldCount { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [DispId(0)] get; }
    }

    [TypeIdentifier]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("000C1095-0000-0000-C000-000000000046")]
    [DefaultMember("Item")]
    public interface StringList : IEnumerable
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(
            UnmanagedType.CustomMarshaler,
            MarshalType =
                "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"
            )]
        new IEnumerator GetEnumerator();
    }

    [TypeIdentifier]
    [Guid("000C109B-0000-0000-C000-000000000046")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface SummaryInfo
    {
        [IndexerName("Property")]
        [DispId(1)]
        object this[[In] int Pid]
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: MarshalAs(UnmanagedType.Struct), In]
            set;
        }

        [DispId(2)]
        int PropertyCount { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [DispId(2)] get; }
    }

    [TypeIdentifier]
    [Guid("000C109C-0000-0000-C000-000000000046")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface View
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Execute(
            [MarshalAs(UnmanagedType.Interface), In, Optional] Record Params);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Record Fetch();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Close();
    }
}
#pragma warning restore 1591
