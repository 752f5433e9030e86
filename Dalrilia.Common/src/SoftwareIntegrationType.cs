/*
 * Declares the integration kinds as an enum without explicit values, so each member takes its
 * position from 0 and inserting one renumbers every later member.
 */
namespace Dalrilia.Common
{
    using System;
    using System.Collections.Generic;

    /// <summary>SoftwareIntegrationType values, as the Dalrilia client uses them.</summary>
    public enum SoftwareIntegrationType
    {
        /// <summary>
        /// Value 0, so also the enum's default.
        /// </summary>
        ACCOUNTING_ONLINE,
        ACT7,
        ACT7MYOB,
        BudgetsEXONET,
        BudgetsMYOBAdvanced,
        BudgetsSAPBusiness1,
        BudgetsSage200,
        BudgetsSage300,
        BudgetsSage50,
        BudgetsXero,
        GreatPlains,
        MIP,
        MYOB,
        MYOBAccounts,
        MYOB_CSV,
        MultipleOn,
        Myob,
        MyobAccountRight,
        /// <summary>
        /// NoIntegration (18) and None (19) are distinct values, as are MYOB (12) and Myob (16).
        /// </summary>
        NoIntegration,
        None,
        Pronto,
        QuickBooks,
        SAGE200,
        SAP,
        SAPB1,
        Sage300,
        Sage50,
        Sage50Accounts,
        Sage50UK,
        Sage50US,
        SapBusinessOne,
        Saphana,
        TrialBalance,
        Xero,
        renraraGX
    }
}
