using MELRILIX.Infrastructure.Services;
using System.Collections.Generic;
using System.ServiceModel;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming
{
    /// <summary>
    /// All paths are relative, resolved against a root on the service side.
    /// </summary>
    [ServiceContract]
    public interface IFileStreamingService : IPfxServiceHealth
	{
        /// <summary>
        /// Lists files in the given folder.
        /// </summary>
        /// <param name="relativeFolderPath">
        /// The relative folder path.
        /// </param>
        /// <param name="recursive">
        /// Indicates whether or not to include list files recursively in sub-folders.
        /// </param>
        /// <returns>
        /// The list of files.
        /// </returns>
        [OperationContract]
        List<FileStreamingObjectInfo> FileStreaming_ListFiles(string relativeFolderPath, bool recursive);

        /// <summary>
		/// Lists specific files.
		/// </summary>
		/// <param name="fileRelativePathAndNameList">
		/// The list of file relative paths and names.
		/// </param>
		/// <returns>
		/// The list of files.
		/// </returns>
		[OperationContract]
		List<FileStreamingObjectInfo> FileStreaming_ListSpecificFiles(List<string> fileRelativePathAndNameList);

		/// <summary>
		/// Computes the hash list of a file based on page size.
		/// </summary>
		/// <param name="relativeFilePath">
		/// The relative file path.
		/// </param>
		/// <param name="pageSize">
		/// The page size.
		/// </param>
		/// <param name="fileSize">
		/// Output the file size in bytes.
		/// </param>
		/// <returns>
		/// The hash list.
		/// </returns>
		[OperationContract]
		List<string> FileStreaming_ComputeFilePageHashList(string relativeFilePath, int pageSize, out long fileSize);

		/// <summary>
		/// Computes the hash list of a file based on page size.
		/// </summary>
		/// <param name="relativeFilePath">
		/// The relative file path.
		/// </param>
		/// <param name="pageSize">
		/// The page size.
		/// </param>
		/// <param name="fileSize">
		/// Output the file size in bytes.
		/// </param>
		/// <returns>
		/// The hash list.
		/// </returns>
		[OperationContract]
		List<string> FileStreamingComputeFilePageHashList(string relativeFilePath, int pageSize, out long fileSize);

		/// <summary>
		/// Downloads a file page.
		/// </summary>
		/// <param name="relativeFilePath">
		/// The relative file path.
		/// </param>
		/// <param name="pageIndex">
		/// The page index starting from 1.
		/// </param>
		/// <param name="pageSize">
		/// The page size.
		/// </param>
		/// <returns>
		/// The page data.
		/// </returns>
		[OperationContract]
		byte[] FileStreaming_DownloadFilePage(string relativeFilePath, int pageIndex, int pageSize);

		/// <summary>
		/// Creates a file.
		/// </summary>
		/// <param name="relativeFilePath">
		/// The relative file path.
		/// </param>
		/// <param name="fileSize">
		/// The file size in bytes.
		/// </param>
		/// <param name="forceTruncate">
		/// Indicates whether or not to truncate (overwrite) an existing file.
		/// </param>
		[OperationContract]
		void FileStreaming_CreateFile(string relativeFilePath, long fileSize, bool forceTruncate);

		/// <summary>
		/// Uploads a file page.
		/// </summary>
		/// <param name="relativeFilePath">
		/// The relative file path.
		/// </param>
		/// <param name="pageIndex">
		/// The page index starting from 1.
		/// </param>
		/// <param name="pageSize">
		/// The page size.
		/// </param>
		/// <param name="pageData">
		/// The page data.
		/// </param>
		/// <param name="pageHash">
		/// The page hash looked up from header.
		/// </param>
		[OperationContract]
		void FileStreaming_UploadFilePage(string relativeFilePath, int pageIndex, int pageSize, byte[] pageData, string pageHash);

        /// <summary>
        /// Has no fault contract, unlike the operations on IClientCoreService.
        /// </summary>
        [OperationContract]
        void SetOfficeGuid(System.Guid officeGuid);
	}
}
