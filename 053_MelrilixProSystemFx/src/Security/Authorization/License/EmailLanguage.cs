/*
 * Declares six integer enumerations used for licensing: email languages, functions under FAM,
 * support utilities, tax functions, the licensed work products, and email types. Each member
 * carries an explicit value, so its number stays the same if members are reordered or new ones are
 * inserted between them. The types hold no state or behaviour. Casting any int to one of them
 * compiles and runs, so a number read from outside may name no member; Enum.IsDefined tells
 * whether it does. Some names appear in more than one place, such as FAM and Tax, which are both
 * work products and enums of their own.
 */
using System;

namespace Melrilix.ProSystemFx.Security.Authorization.License
{

/// <summary>
/// Enum ProSystemFx.Security.Authorization.License.EmailLanguage
/// </summary>
  public enum EmailLanguage
	{
		/// <summary>
		/// Values are not in declaration order (54, 44, 84). Enum.ToString gives the underscore
		/// form, such as en_US, not the hyphenated culture name en-US, so the two only match once
		/// the underscore is replaced.
		/// </summary>
		en_US	=54,
		en_CA  = 44,
		fr_CA =84
	}

	/// <summary>
/// Enum ProSystemFx.Security.Authorization.License.FAM
/// </summary>
	public enum FAM
	{
		/// <summary>
		/// These four values run consecutively from 257 to 260. A new member needs an unused value,
		/// because C# accepts two members with the same value, and Enum.ToString may then return
		/// either name.
		/// </summary>
		Firm	= 257,
		Security	= 258,
		StaffManager	= 259,
		ClientManager = 260
	}

	/// <summary>
/// Enum ProSystemFx.Security.Authorization.License.SupportUtilities
/// </summary>
	public enum SupportUtilities
	{
		/// <summary>
		/// UserUtilities here is 770, while Tax.UserUtilities below is 517. The two members share a
		/// name but belong to different types, so they cannot be compared without a cast.
		/// </summary>
		InternalSupportUtility	= 769,
		UserUtilities	= 770
	}
	
	/// <summary>
/// Enum ProSystemFx.Security.Authorization.License.Tax
/// </summary>
	public enum Tax
	{
		/// <summary>
		/// Values run from 513 to 517 in declaration order.
		/// </summary>
		TaxPreparation	= 513,
		Correspondence	= 514,
		Print	= 515,
		ProductionProcessing	= 516,
		UserUtilities	= 517
	}
	
	/// <summary>
/// Enum ProSystemFx.Security.Authorization.License.WorkProduct
/// </summary>
	public enum WorkProduct
	{
		/// <summary>
		/// Values run without a gap from 1 to 128, one per member, so the highest value equals the
		/// member count. A cast from int still accepts 0 or 129 without error, even though no
		/// member has those values.
		/// </summary>
		FAM	= 1,
		Tax	= 2,
		Project	= 3,
		Practice	= 4,
		Document	= 5,
		SupportTools	= 6,
		Portal	= 7,
		Reports	= 8,
		WorkStreamPremier	= 9,
		PulseWebsite	= 10,
		EFileManager	= 11,
		ClientPremier	= 12,
		GLDirect	= 13,
		TaxNotebook	= 14,
		DocumentStorage	= 15,
		TaxDataImportExport	= 16,
		BatchExtenIndividual	= 17,
		BatchExtenBusiness	= 18,
		ClientImportUtility	= 19,
		EncryptionKey	= 20,
		SegregatedDB	= 21,
		DocumentOP	= 22,
		SaasScan	= 23,
		StaffImportUtility	= 24,
		SDKCommon	= 25,
		SDKTax	= 26,
		/// <summary>
		/// Enum.Parse matches these identifiers exactly and is case-sensitive by default, so a name
		/// string must use the spelling written here.
		/// </summary>
		SDKWrokflow=	27,
		TaxExchange	= 28,
		ComSDKCommon	= 29,
		ComSDKTax	= 30,
		ComSDKWrokflow	= 31,
		CanadianMELRILIXDocument=	32,
		MobileDocumentTrial=	33,
		MobileDocument	= 34,
		ESignPilot	= 35,
		CanadianPortalClientAreas	= 36,
		CanadianPortal	= 37,
		CanadianPortalPremiere	= 38,
		CanadianPortalStorage	= 39,
		ComIntelliConnect	= 40,
		NonComIntelliConnect	= 41,
		TaxEqualization	= 42,
		PortalPremiere	= 43,
		PortalStorage	= 44,
		PortalClientAreas	= 45,
		MobilePortalTrial	= 46,
		MobilePortal	= 47,
		DataQuery	= 48,
		AutomaticExcenstionSpecialty	= 49,

		PracticeMobile	= 50,
		PracticeMobileTrial	= 51,
		WorkstreamMobile	= 52,
		WorkstreamMobileTrial	= 53,
		PracticeManagementMobile	= 54,
		EngagementTrialBalance=	55,
		EngagementWorkPaper	= 56,
		SalesforceConnector	= 57,
		MELRILIXEsign	= 58,
		IxdavelAccount	= 59,
		SuiteExport	= 60,
		Struer	= 61,
		Ten40PassThrough	= 62,
		Ten40K1Import	= 63,
		Ten41K1Import	= 64,
		MELRILIXAxcessiQ	= 65,
		MELRILIXSynelioFinancialPrep	= 66,
		MELRILIXSynelioFinancialPrepEngagements	= 67,
		OIPEfilePrintBatchRollForward	= 68,
		OIPEfile	= 69,
		OIPPrint	= 70,
		OIPBatchRollForward	= 71,
		OIPBatchExtensionswithAmounts	= 72,
		MELRILIXSynelioKnowledgeCoachBeta	= 73,
		ClientCollaboration	= 74,
		MELRILIXSynelioKnowledgeCoach	 = 75,
		MELRILIXKnowledgeCoachEngagements	= 76,
		MultiUser	= 77,
		Engagement	= 78,
		EngagementEngagements	= 79,
		EngagementAdditionalStorage	= 80,
		KnowledgeCoachPCR	= 81,
		KnowledgeCoachPCREngagements	= 82,
		AutoCheck	= 83,
		TaxSolutionPackage	= 84,
		Nine90K1= 85,
		K1Engine= 86,
		Validate= 87,
		Validations = 88,
		FinancialConnections = 89,
		SynelioWorkFlow = 90,
		WorkflowScheduler_RAS = 91,
		WorkflowScheduler_CAS = 92,
		WorkflowAnalyticsStandard = 93,
		WorkflowAnalyticsCustom = 94,
		XCMAPI = 95,
		EngagementSmallFirm_Binders = 96,
		WorkflowSchedulerOptimizer = 97,
		AdvancedTaxDatascanApi = 98,
		WorkflowSFUsers = 99,
		MELRILIXWorkflowSFAnalyticsAASCustom = 100,
		MELRILIXWorkflowSFApi = 101,
		MELRILIXWorkflowSFAnalyticsAASStandard = 102,
		MELRILIXWorkflowSFSchedulerCAS = 103,
		MELRILIXSynelioTaxEssentialsFeatureSet = 104,
		SynelioBOIFilings = 105,
		SynelioBOIUsers = 106,
		EngWorkPaper = 107,
		EngWorkPaperUsers = 108,
		ValidateIndRequests = 109,
		ValidateConsRequests = 110,
		EngagementAPI = 111,
		APIRateLimit = 112,
		MELRILIXSynelioScanOptimizer = 113,
		EngAnalytics = 114,
		EngAnalyticsUsers = 115,
		CorrespondenceMngr = 116, 
		Intelligence = 117,
		MELRILIXSynelioScan = 118,
		MELRILIXSynelioScanPages = 119,
		EFileXmlAggregation = 120,
		ClientCollabAICollect = 121,
		ClientCollabAIDeliver = 122,
		ClientCollabAI = 123,
		ClientCollabAIUser = 124,
		MELRILIXSynelioEngStandard = 125,
		MELRILIXSynelioEngAdvanced = 126,
		EngDirectDataRequest = 127,
		EngDirectDataUsers = 128
	}

/// <summary>
/// Enum ProSystemFx.Security.Authorization.License.EmailType
/// </summary>
	public enum EmailType
	{
		/// <summary>
		/// Values skip 12 to 20, 23, 28 to 35, 37, 38 and 40 to 44. Any of those numbers cast to
		/// EmailType is undefined for Enum.IsDefined, and its ToString returns just the digits.
		/// </summary>
		SAASWelcomeEmail = 1,
		OrderAcknowledgement = 2,
		PasswordExpiration = 3,
		StaffPassword = 4,
		PortalOrderAcknowledgement = 5,
		OPDefaultAdminEmail = 6,
		OPWelcomeEmail = 7,
		OPOrderAcknowledgement = 8,
		EvalExpiration = 9,
		EvalWelcomeEmail = 10,
		SDKOrderAcknowledgement = 11,
    DataTamperAlertEmail = 21,
		MisMatchAlertEmail = 22,
		UserLicenseOverAssignmentAlertEmail = 24,
    PracticeManagementMobileWelcomeEmail = 25,
    PracticeManagementMobileOAEmail = 26,
    OPUserLicenseOverAssignmentAlertEmail = 27,
    SalesForceOAEmail = 36,
    ESign = 39,
    ENGIQSAAS = 45,
    TaxSAAS = 46,
    ServiceUserWelcomeEmail = 47,
    MELRILIXSynelioIQ = 48,
    FinancialPrep = 49,
    ForgotUserIdEmail = 50,
    MELRILIXSynelioKnowledgeCoachBeta = 51,
    MELRILIXSynelioClientCollaboration = 52,
    MELRILIXSynelioFinancialPrepBeta = 53,
    MELRILIXSynelioKnowledgeCoach = 54,
    MELRILIXSynelioSmallFirmWelcomeEmail = 55,
    TaxOAEmailSmallFirm = 56,
    MELRILIXSynelioEngagementOAEmail = 57,
    MELRILIXSynelioKnowledgeCoachPCROAEmail = 58,
    MELRILIXSynelioAutoCheckOAEmail = 59,
    MELRILIXSynelioValidateOAEmail = 60,
    MELRILIXSynelioFinancialConnectionsOAEmail = 61,
    MELRILIXSynelioWorkflowWelcomeEmail = 62,
    MELRILIXSynelioWorkflowOAEmail = 63,
    MELRILIXSynelioTaxEssentialsFeatureSetWelcomeEmail = 64,
    MELRILIXSynelioTaxEssentialsFeatureSetOAEmail = 65,
    SynelioBOIOAEmail = 66,
    SynelioWorkpapersOAEmail = 67,
    MELRILIXSynelioScanOptimizerOAEmail = 68,
    MELRILIXSynelioExpertAIOAEmail = 69,
    MELRILIXSynelioScanOAEmail = 70,
    ClientCollabAIOAEmail = 71
    }
}
