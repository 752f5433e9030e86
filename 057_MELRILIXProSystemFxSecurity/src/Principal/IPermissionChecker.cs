/*
 * Contract for asking whether a permission is held, either against one given authorization context
 * or across any context or business unit, plus view and edit checks on firm custom fields
 * identified by Guid.
 */
using System;
using System.Collections.Generic;

namespace Melrilix.ProSystemFx.Security.Principal
{
    public interface IPermissionChecker
    {
        bool HasPermission(PfxPermission permission, PfxAuthorizationContext authorizationContext);
        bool HasPermissionOnAnyContext(PfxPermission permission);
        bool HasPermissionOnAnyBusinessUnit(PfxPermission permission);
        /// <summary>
        /// Batch form of the business-unit check: takes and returns permissions paired with a
        /// status.
        /// </summary>
        List<PfxPermissionWithStatus> HasPermissionOnAnyBusinessUnit(List<PfxPermissionWithStatus> permissionList);
        bool HasFirmCustomFieldEditPermission(Guid firmCustomFieldGuid);
        bool HasFirmCustomFieldViewPermission(Guid firmCustomFieldGuid);
        bool IsServerSide { get;}
    }
}
