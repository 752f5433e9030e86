/*
 * Condition kind codes 0 to 2; ctOneTime is marked Obsolete, so using it warns.
 */
using System;

namespace ElneRel.SmartDispo.BusinessObjects
{
    public enum ConditionTypes
    {
        ctNow = 0,
        ctAttribute = 1,
        [Obsolete]
        ctOneTime = 2,
    }
}
