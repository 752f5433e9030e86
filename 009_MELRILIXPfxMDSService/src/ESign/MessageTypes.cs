// Message types of the e-signature service contracts that no file holds, written from their uses.
namespace MELRILIX.Pfx.MDS.Service.ESign {
    [System.Serializable]
    public partial class AsyncSubmissionResult {
    }

    [System.Serializable]
    public partial class AuthenticateUserRequest {
    }

    [System.Serializable]
    public partial class AuthenticateUserResult {
    }

    [System.Serializable]
    public partial class CancelEnvelopeRequest {
    }

    [System.Serializable]
    public partial class CancelEnvelopeResult {
    }

    [System.Serializable]
    public partial class CheckEnvelopeStatusRequest {
    }

    [System.Serializable]
    public partial class CheckEnvelopeStatusResult {
    }

    [System.Serializable]
    public partial class CloseEnvelopeRequest {
    }

    [System.Serializable]
    public partial class CloseEnvelopeResult {
    }

    [System.Serializable]
    public partial class CreateAccountRequest {
    }

    [System.Serializable]
    public partial class CreateAccountResult {
    }

    [System.Serializable]
    public partial class CreateEnvelopeRequest {
    }

    [System.Serializable]
    public partial class CreateEnvelopeResult {
    }

    [System.Serializable]
    public partial class CreateUserRequest {
    }

    [System.Serializable]
    public partial class CreateUserResult {
    }

    [System.Serializable]
    public partial class DeleteUserRequest {
    }

    [System.Serializable]
    public partial class DeleteUserResult {
    }

    [System.Serializable]
    public partial class Document {
    }

    [System.Serializable]
    public partial class DocumentHistoryView {
    }

    [System.Serializable]
    public partial class DocumentHistoryViewResult {
    }

    [System.Serializable]
    public partial class DocumentResult {
    }

    [System.Serializable]
    public partial class DocumentStatusCheck {
    }

    [System.Serializable]
    public partial class DocumentStatusCheckResult {
    }

    [System.Serializable]
    public partial class DocumentTransmission {
    }

    [System.Serializable]
    public partial class DocumentValuesQuery {
    }

    [System.Serializable]
    public partial class DocumentValuesQueryResult {
    }

    [System.Serializable]
    public partial class DownloadAuthenticationException {
    }

    [System.Serializable]
    public partial class DownloadAuthenticationRequest {
    }

    [System.Serializable]
    public partial class DownloadEnvelopeDocumentsRequest {
    }

    [System.Serializable]
    public partial class DownloadEnvelopeDocumentsResult {
    }

    [System.Serializable]
    public partial class DownloadRequest {
    }

    [System.Serializable]
    public partial class DownloadResult {
    }

    [System.Serializable]
    public partial class DownloadTemplateRequest {
    }

    [System.Serializable]
    public partial class DownloadTemplateResult {
    }

    [System.Serializable]
    public partial class EmailNotification {
    }

    [System.Serializable]
    public partial class FileDocument {
    }

    [System.Serializable]
    public partial class FileRetrievalDocument {
    }

    [System.Serializable]
    public partial class GetAccessLinkRequest {
    }

    [System.Serializable]
    public partial class GetAccessLinkResult {
    }

    [System.Serializable]
    public partial class GetAccountRequest {
    }

    [System.Serializable]
    public partial class GetAccountResult {
    }

    [System.Serializable]
    public partial class GetSigningLinksRequest {
    }

    [System.Serializable]
    public partial class GetSigningLinksResult {
    }

    [System.Serializable]
    public partial class GetUserRequest {
    }

    [System.Serializable]
    public partial class GetUserResult {
    }

    [System.Serializable]
    public partial class Link {
    }

    [System.Serializable]
    public partial class ListAccountsRequest {
    }

    [System.Serializable]
    public partial class ListAccountsResult {
    }

    [System.Serializable]
    public partial class ListEnvelopeDocumentsRequest {
    }

    [System.Serializable]
    public partial class ListEnvelopeDocumentsResult {
    }

    [System.Serializable]
    public partial class ListEnvelopeTemplatesRequest {
    }

    [System.Serializable]
    public partial class ListEnvelopeTemplatesResult {
    }

    [System.Serializable]
    public partial class ListUsersRequest {
    }

    [System.Serializable]
    public partial class ListUsersResult {
    }

    [System.Serializable]
    public partial class Notification {
    }

    [System.Serializable]
    public partial class NotificationListException {
    }

    [System.Serializable]
    public partial class ParameterItemBase {
    }

    [System.Serializable]
    public partial class ParameterListQuery {
    }

    [System.Serializable]
    public partial class ParameterListQueryBase {
    }

    [System.Serializable]
    public partial class ParameterListQueryResult {
    }

    [System.Serializable]
    public partial class PingResult {
    }

    [System.Serializable]
    public partial class ResendNotificationRequest {
    }

    [System.Serializable]
    public partial class ResendNotificationResult {
    }

    [System.Serializable]
    public partial class SessionLookup {
    }

    [System.Serializable]
    public partial class SessionLookupResult {
    }

    [System.Serializable]
    public partial class SignatoryListQuery {
    }

    [System.Serializable]
    public partial class SignatoryListQueryResult {
    }

    [System.Serializable]
    public partial class SignatoryUpdateRequest {
    }

    [System.Serializable]
    public partial class SignatoryUpdateResult {
    }

    [System.Serializable]
    public partial class TemplateInfoQuery {
    }

    [System.Serializable]
    public partial class TemplateInfoQueryResult {
    }

    [System.Serializable]
    public partial class TemplateListQuery {
    }

    [System.Serializable]
    public partial class TemplateListQueryResult {
    }

    /// <summary>
    /// TemplateType is an enum that declares no underlying type, so it is backed by int and takes
    /// any value in int's range. Unlike the partial message classes around it, it cannot be split
    /// over files, because C# allows no partial enums, so this one declaration fixes all its named
    /// values. It carries no [Serializable] attribute because the runtime treats every enum type as
    /// serializable. Its default value is 0. A cast such as (TemplateType)3 compiles and runs with
    /// no range check. Enum.IsDefined returns false for any value that has no name here, and
    /// ToString prints such a value as its number, so that cast prints "3".
    /// </summary>
    public enum TemplateType {
    }

    /// <summary>
    /// TypedOptionGraphicRenderType follows the same rules as TemplateType. It is int-based, cannot
    /// be partial, and is serializable without an attribute. Its default value is 0, and a cast
    /// from any int succeeds without a check. It has no [Flags] attribute, yet the bitwise
    /// operators still compile on its values. The result of such an operation is also shown as a
    /// plain number by ToString when it matches no named value. For example,
    /// (TypedOptionGraphicRenderType)1 | (TypedOptionGraphicRenderType)2 gives 3, and it prints as
    /// "3". Code that switches on this type can get any int at run time, so only a default branch
    /// covers every value it may receive.
    /// </summary>
    public enum TypedOptionGraphicRenderType {
    }

    [System.Serializable]
    public partial class UpdateAccountRequest {
    }

    [System.Serializable]
    public partial class UpdateAccountResult {
    }

    [System.Serializable]
    public partial class UpdateUserRequest {
    }

    [System.Serializable]
    public partial class UpdateUserResult {
    }

    [System.Serializable]
    public partial class ValidateDocumentQuery {
    }

    [System.Serializable]
    public partial class ValidateDocumentQueryResult {
    }

    [System.Serializable]
    public partial class WebNotification {
    }
}
