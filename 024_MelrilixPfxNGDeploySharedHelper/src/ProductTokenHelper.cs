/*
 * Translates between product key enum values and product token strings, each token being a display
 * name, a '#' and a GUID, using one fixed static table. GetProductToken and
 * GetProductTokenByKeyString go from a key (the enum value, or its member name as text) to a
 * token, and GetProductKey goes from a token back to a key. The table is built once when the class
 * is first used and no shown code changes it afterwards, so every method reads the same shared
 * state. A missing key is handed to the validation exception helper. An unknown token is not
 * treated as an error and yields NewProduct instead.
 */
using Melrilix.Pfx.BusinessEntities;
using System.Collections.Generic;
using System;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    /// <summary>
    /// Holds the Product list of IU-Manager
    /// </summary>
    public static class ProductTokenHelper
    {
        /// <summary>
        /// Static table shared by all three lookups. It is filled by a collection initializer when
        /// the type is first touched. A repeated enum key in the initializer would make the
        /// Dictionary add throw and the type fail to initialize, so each new entry needs a key not
        /// already listed. Several values share a display name, such as the two Tax, Document,
        /// Practice and Document DSP entries, but their GUIDs differ. Token lookups compare the
        /// whole string, so those entries stay distinct. Values also mix upper- and lower-case
        /// GUIDs, which only the case-insensitive reverse lookup tolerates.
        /// </summary>
        private static Dictionary<IUProductKeyEnum, string> _mapping = new Dictionary<IUProductKeyEnum, string>()
        {
            {
                IUProductKeyEnum.CommonClient,
               "ProSystem fx Common#e9d7c2e6-0d1a-41a6-a0ae-682acc721690"
            },
            {
                IUProductKeyEnum.ReportEngineClient,
               "ProSystem fx Report Engine#af1e4761-08ac-4bf2-a990-95329dea2688"
            },
            {
                IUProductKeyEnum.StatusTrackerClient,
               "ProSystem fx Status Tracker#08370789-51E5-4D38-8AAE-3C65F4D5D8F3"
            },
            {
                IUProductKeyEnum.DocumentClient,
               "ProSystem fx Document#50573fec-fdca-4b22-8b0b-790fb527664a"
            },
            {
                IUProductKeyEnum.PracticeClient,
               "ProSystem fx Practice#b651d34d-9e02-42fb-89ec-be76aa4a5431"
            },
            {
                IUProductKeyEnum.WorkStreamClient,
               "ProSystem fx Workstream Premier#406421A4-9FE1-4865-ABD7-F3C4B4288530"
            },
            {
                IUProductKeyEnum.TaxClient,
               "ProSystem fx Tax#478ac9a2-e34d-417a-8026-08aa80646a4b"
            },
            {
                IUProductKeyEnum.DataMigrationClient,
               "ProSystem fx DataMigration#f3a69de6-ea1d-4073-8edb-099866297825"
            },
            {
                IUProductKeyEnum.IUManager,
               "ProSystem fx Install and Update Manager#1741C382-499E-4E6D-A14E-AC3BA3E08BAF"
            },
            {
                IUProductKeyEnum.ActiveDirectorySynchronizationComponent,
               "Active Directory Synchronization Component#453C4E22-A191-40F0-A533-75D87F6BEC1B"
            },
            {
                IUProductKeyEnum.IntegrationSDK10,
               "ProSystem fx Integration SDK v1.0#5B72079F-C029-469c-B29F-685BB3223B68"
            },

            {
                IUProductKeyEnum.OpenIntegrationKit14,
               "ProSystem fx Open Integration Kit v1.4#32F51338-934E-4A96-806D-C0F6CDDB6FC9"
            },

            {
                IUProductKeyEnum.OpenIntegrationKit15,
               "ProSystem fx Open Integration Kit v1.5#D3B5B287-94F1-43BC-8D82-AFB477387C33"
            },
            {
                IUProductKeyEnum.OpenIntegrationKit23,
               "ProSystem fx Open Integration Kit v2.3#05BD0040-799A-4B3B-88E4-4014839F3DBB"
            }
            ,
            {
                IUProductKeyEnum.OpenIntegrationKit25,
               "ProSystem fx Open Integration Kit v2.5#C01A15FC-9255-49A4-A354-11CF35B069A0"
            },
            {
                IUProductKeyEnum.OpenIntegrationKit35,
               "ProSystem fx Open Integration Kit v3.5#B25CAB66-F4D2-4F6E-AE4A-DF27A9211DF6"
            },
            {
                IUProductKeyEnum.OpenIntegrationKit41,
               "ProSystem fx Open Integration Kit v4.1#82669DCC-4C12-4CEB-BAB2-DE8974AD11AE"
            },
            {
                IUProductKeyEnum.OpenIntegrationKit43,
               "ProSystem fx Open Integration Kit v4.3#44CD57EB-9200-4AAA-987A-86A2F3235D15"
            },
            {
                IUProductKeyEnum.OpenIntegrationKit45,
               "ProSystem fx Open Integration Kit v4.5#411AEB31-8AFD-439B-9C6F-75D529981B87"
            },
            {
                IUProductKeyEnum.OpenIntegrationKit53,
               "ProSystem fx Open Integration Kit v5.3#885D8612-05D3-47C7-A3CC-D03C0012FDA5"
            }
            ,
            {
                IUProductKeyEnum.OpenIntegrationKit55,
               "ProSystem fx Open Integration Kit v5.5#0489226C-4D17-4AC0-97F2-3CED85023DCD"
            },
            {
                IUProductKeyEnum.OpenIntegrationKit63,
               "ProSystem fx Open Integration Kit v6.3#8D32F95C-9BE6-4315-A901-15B1A40F1FD6"
            },
            {
                IUProductKeyEnum.OpenIntegrationKit65,
               "ProSystem fx Open Integration Kit v6.5#69C844D9-A0B6-4F54-B542-B46961DB99A8"
            },
            {
                IUProductKeyEnum.OpenIntegrationKit73,
               "ProSystem fx Open Integration Kit v7.3#592E7655-C97E-4846-8AEE-3DD4B99A9FF1"
            },
            {
                IUProductKeyEnum.OpenIntegrationKit75,
               "ProSystem fx Open Integration Kit v7.5#5833F142-C011-42C1-ABB7-AACEDD7D3BC2"
            },

            {
                IUProductKeyEnum.OpenIntegrationKit83,
               "ProSystem fx Open Integration Kit v8.3#6933F142-D011-52C1-ACB7-BBCEDD7D3BC2"
            },
            {
                IUProductKeyEnum.OpenIntegrationKit85,
               "ProSystem fx Open Integration Kit v8.5#6D27877D-EBCA-4780-8CBD-712C5043EF7D"
            },

            {
                IUProductKeyEnum.OpenIntegrationKit93,
               "ProSystem fx Open Integration Kit v9.3#307AC29C-721C-4C67-BDED-FC48C3353803"
            },
            {
                IUProductKeyEnum.OpenIntegrationKit95,
               "ProSystem fx Open Integration Kit v9.5#44308F02-FBA6-427F-9AA6-C0B8CB8EA959"
            },

            {
                IUProductKeyEnum.OpenIntegrationKit103,
               "ProSystem fx Open Integration Kit v10.3#7318D74E-308F-4857-A62F-7AEBE5460E09"
            },
            {
                IUProductKeyEnum.OpenIntegrationKit105,
               "ProSystem fx Open Integration Kit v10.5#496294E9-7CF2-4E81-B468-25A5E6AAEFAF"
            },
            {
                IUProductKeyEnum.OpenIntegrationKit113,
               "ProSystem fx Open Integration Kit v11.3#19FCD67F-533A-4D69-8B63-3711180C6EB2"
            },
            {
                IUProductKeyEnum.OpenIntegrationKit115,
               "ProSystem fx Open Integration Kit v11.5#78846B92-4A5B-4910-BEA1-8F83FB6E316B"
            },
             {
                IUProductKeyEnum.OpenIntegrationKit123,
               "ProSystem fx Open Integration Kit v12.3#B27008C3-9A3A-4134-83C6-C1CFAA729F1B"
            },
            {
                IUProductKeyEnum.OpenIntegrationKit125,
               "ProSystem fx Open Integration Kit v12.5#7E57A66B-8F6F-454B-8023-1D6AD1B4B98B"
            },

            {
                IUProductKeyEnum.KnowledgeCoach,
               "KnowledgeCoach#A02A30B4-699F-4B07-B736-C5736217E7F0"
            },
            {
                IUProductKeyEnum.DataScanClient,
               "ProSystem fx DataScan#A1131F3E-4365-4588-A7D8-1EC118643AD9"
            },
            {
                IUProductKeyEnum.PracticeManagementClient,
               "ProSystem fx Practice Management - Mobile Profiles#63326818-0BE4-44AB-8E15-453BBE9657F1"
            },
            {
                IUProductKeyEnum.DocumentDSP,
               "ProSystem fx Document DSP#6A5B13A0-13E8-4581-B460-7509AB5D6623"
            },
 
            //Optional components START
            {
                IUProductKeyEnum.OPCommonClient,
               "ProSystem fx Common Client#3945D7A2-5205-4CF8-AB43-2EB72F5980C3"
            },
            {
                IUProductKeyEnum.OPReportEngineClient,
               "ProSystem fx Report Engine Client#001033C2-27FB-4B05-B83E-41FB2D9BC0F8"
            },
            {
                IUProductKeyEnum.OPStatusTrackerClient,
               "ProSystem fx Status Tracker Client#8F326CF5-DDE4-419F-8B21-16B543C9CCCB"
            },
            {
                IUProductKeyEnum.OPWorkStreamClient,
               "ProSystem fx Workstream Premier Client#A2139941-2AA4-4A02-9FBC-6186CC553C07"
            },
            {
                IUProductKeyEnum.OPDataMigrationClient,
               "ProSystem fx DataMigration Client#BAAFCE30-E655-489C-AB2D-00F8EDBC366A"
            },
            {
                IUProductKeyEnum.OPDocumentClient,
               "ProSystem fx Document Client#E9833428-7C35-4C28-838F-1B6525AF5D69"
            },
            {
                IUProductKeyEnum.OPMDSCommonDB,
               "ProSystem fx MDSCommonDB Database#E2E65760-D3A9-4977-9596-E98B7E3EECE9"
            },
            {
                IUProductKeyEnum.OPCommonServer,
               "ProSystem fx Common Server#41C35377-2E6C-4B5A-88FA-F1A32EEB7439"
            },
            {
                IUProductKeyEnum.OPDocumentServer,
               "ProSystem fx Document Server#5C898BD6-5AC9-4FF3-B7FD-8CE14779B03E"
            },
            {
                IUProductKeyEnum.OPReportManagerServer,
               "ProSystem fx Report Manager Server#334F118D-9FE0-4FA5-8ACA-02666ADFACDB"
            },
            {
                IUProductKeyEnum.OPLoggingDB,
               "ProSystem fx LoggingDB Database#8228E3ED-D549-43D2-9522-3A3301956586"
            },
            {
                IUProductKeyEnum.OPNGCatalogDB,
               "ProSystem fx NGCatalogDB Database#8102FC4A-3609-4263-8844-0C94999ABFB9"
            },
            {
                IUProductKeyEnum.OPNGQDB,
               "ProSystem fx NGQDB Database#195B8444-CB1B-4BBE-8F1D-9EFE753C673F"
            },
            {
                IUProductKeyEnum.OPNGQArchiveDB,
               "ProSystem fx NGQArchiveDB Database#C8D43BA5-8595-4FEB-8F18-1B50230ADC30"
            },
            {
                IUProductKeyEnum.OPFTSDocumentDB,
               "ProSystem fx FTSDocumentDB Database#B96CB0E9-C420-4286-A68A-CCB31D42ED9E"
            },
            {
                IUProductKeyEnum.OPDocumentDSP,
               "ProSystem fx Document DSP#EF7086F7-E757-409D-8395-63B4DDA6EFD2"
            },
            {
                IUProductKeyEnum.OPDocumentPlatformDB,
               "ProSystem fx DocumentPlatformDB Database#7D060082-7206-44A8-B79A-D1D7A6C32958"
            },
            
            {
                IUProductKeyEnum.DLMTaxClient,
               "ProSystem fx Tax#CB5AF477-3AFA-4ECC-8FD8-1E3C6CA226C6"
            },
            {
                IUProductKeyEnum.DLMEngagementClient,
               "ProSystem fx Engagement#C2D7416A-CD66-4140-8168-537DD3664154"
            },
            {
                IUProductKeyEnum.DLMFixedAssetsClient,
               "ProSystem fx Fixed Assets#B85A98B3-FFF0-42A5-B37C-97B73AA9DC5B"
            },
            {
                IUProductKeyEnum.DLMPracticeManagementClient,
               "ProSystem fx Practice Management#68EDE05D-B35F-439F-B4E9-E9BC17A7D870"
            },
            {
                IUProductKeyEnum.DLMPlanningClient,
               "ProSystem fx Planning#DA197A50-4179-4DCA-B66E-E003B3E48F4F"
            },
            {
                IUProductKeyEnum.DLMScanClient,
               "ProSystem fx Scan#E4336BCF-9755-4B62-ACD5-A6C2AEC31D2D"
            },
            {
                IUProductKeyEnum.DLMTrialBalance,
               "ProSystem fx Trial Balance#F86D1083-61D7-4A27-AD96-D4AB34D4D477"
            },
            {
                IUProductKeyEnum.DLMCorpSystemFixedAssets,
               "ProSystem fx CorpSystem Fixed Assets#7D92FBC2-824F-4DD8-9C25-E4EA6F01A4DD"
            },
            {
                IUProductKeyEnum.DLMGFXTaxClient,
               "Global fx Tax#369E6E9E-327E-457A-A60E-76BFDED91F52"
            },

            {
                IUProductKeyEnum.DLMDocumentClient,
               "ProSystem fx Document#1F54B3DE-08DF-4A75-9794-B15DD1D91EC5"
            },
            {
                IUProductKeyEnum.DLMPracticeClient,
               "ProSystem fx Practice#C7FFC49D-A8FF-4728-A320-C5401F576CFE"
            },


            {
                IUProductKeyEnum.DLMWorkpaperClient,
               "ProSystem fx Workpaper Manager#F123CE4B-715B-4545-B064-046354F17721"
            },
            {
                IUProductKeyEnum.DLMFXDirect,
               "FX Direct#CB5F2976-726A-410B-BC2A-3F7B4CE39DA9"
            },



            {
                IUProductKeyEnum.DLMFixedAssetsManager,
               "Fixed Assets Manager#EE6CBD2B-4BCD-4AE7-8525-05CBF4AD0CCA"
            },

            {
                IUProductKeyEnum.DAT,
               "DAT#3314E0A3-EF60-4865-837E-4B97248F7B72"
            },
            {
                IUProductKeyEnum.CM,
               "CM#F3AA48AC-307B-4767-B650-9D7B6F824BDD"
            },
            {
                IUProductKeyEnum.FinancialPrep,
               "FinancialPrep#94CF4616-E79A-49DD-B9E3-339EFF2A0BD4"
            },
            {
                IUProductKeyEnum.AutoCheck,
               "AutoCheck#DCAD3FD7-AC74-4F37-9238-384F881BED31"
            },
            {
                IUProductKeyEnum.Validate,
               "Validate#E851029B-F9FF-4D14-8687-890AFF87272F"
            },
            {
                IUProductKeyEnum.Engagement,
               "Engagement#C5989A4B-E831-425F-970D-A703C7F33A82"
            }
            ,
            {
            IUProductKeyEnum.ClientCollaboration,
            "ClientCollaboration#39f704b1-f64c-4af2-8bcd-ecca67242240"
            }
        };
        /// <summary>
        /// Method to get the Token for the product
        /// </summary>
        /// <param name="productKey">Product Key</param>
        /// <returns>Token for the product</returns>
        public static string GetProductToken(IUProductKeyEnum productKey)
        {
            // The key is looked up twice, once to test and once to read, and the exact value is
            // returned as stored. The token is not trimmed and its case is not changed, so callers
            // get the same text that GetProductKey would accept back.
            if (_mapping.ContainsKey(productKey))
                return _mapping[productKey];

            // A key that is not in the table goes to the shared validation helper with the
            // product-key-not-in-mapping error constant. No token is built or guessed for an
            // unmapped enum member.
            IUExceptionHelper.ThrowValidationException(IUExceptionHelper.IUErrorConstant.ProductKeyNotAvailableInMapping);
            // Runs only if the validation helper returns normally, in which case the caller gets
            // null rather than a token.
            return null;
        }

        /// <summary>
        /// Pass the product token and get the key out of it
        /// </summary>
        /// <param name="productToken">Token of the Product</param>
        /// <returns>Product Key</returns>
        public static IUProductKeyEnum GetProductKey(String productToken)
        {
            // Linear scan over every entry in the table. The cost grows with the number of
            // products, and the first entry whose value matches decides the result.
            foreach (var mapping in _mapping)
            {
                // Both sides are trimmed and compared with OrdinalIgnoreCase, so surrounding
                // whitespace and letter case do not matter, but the name and the GUID must both
                // match. For example, " prosystem fx tax#478AC9A2-E34D-417A-8026-08AA80646A4B "
                // matches TaxClient. "ProSystem fx Tax#CB5AF477-3AFA-4ECC-8FD8-1E3C6CA226C6" has
                // the same name but a different GUID, so it matches DLMTaxClient. A null
                // productToken fails at Trim with a NullReferenceException before any comparison
                // is made.
                if (productToken.Trim().Equals(mapping.Value.Trim(), StringComparison.OrdinalIgnoreCase))
                    return mapping.Key;
            }

            // Reached when no entry matches, for an empty string, a whitespace-only string or any
            // token that is not in the table. The caller receives the NewProduct member rather
            // than an exception, so unknown tokens have to be handled by checking for that value.
            return IUProductKeyEnum.NewProduct;
        }

        /// <summary>
        /// Method to get the token for product by product key
        /// </summary>
        /// <param name="productKey"></param>
        /// <returns></returns>
        public static string GetProductTokenByKeyString(String productKey)
        {
            // Scans the whole table and compares against the text of each key rather than parsing
            // the string into the enum. This means the lookup only succeeds for keys that actually
            // have an entry, not for every enum member.
            foreach (var mapping in _mapping)
            {
                // mapping.Key.ToString() yields the enum member's name, and the comparison ignores
                // case but does not trim. "taxclient" finds the TaxClient token, but " TaxClient"
                // with a leading space, or a numeric string such as "5", finds nothing. A null
                // productKey never equals a member name, so the loop ends without a match.
                if (mapping.Key.ToString().Equals(productKey, StringComparison.OrdinalIgnoreCase))
                    return mapping.Value;
            }

            // No member name matched, which covers null, empty, padded or unknown strings. The
            // method reports the same product-key-not-in-mapping validation error that
            // GetProductToken uses.
            IUExceptionHelper.ThrowValidationException(IUExceptionHelper.IUErrorConstant.ProductKeyNotAvailableInMapping);
            // Only reached if the validation helper returns instead of throwing, in which case the
            // caller gets null.
            return null;
        }
    }// END CLASS DEFINITION ProductTokenHelper
}
