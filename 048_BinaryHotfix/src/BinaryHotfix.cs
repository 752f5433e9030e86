/*
 * Defines a hotfix whose Execute writes one fixed line to the console and then reports success by
 * returning true.
 */
using System;
using Melrilix.Pfx.NGDeploy.Shared.HotfixInterface;

namespace BinaryHotfix {
    public class BinaryHotfix : HotfixBase {
        /// <summary>
        /// Backup and Rollback are private and both report false.
        /// </summary>
        private Boolean Backup() {
            return false;
        }

        private Boolean Rollback() {
            return false;
        }

        public override Boolean Execute() {
            Console.WriteLine("TBD");
            return true;
        }
    }
}
