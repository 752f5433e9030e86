/*
 * Typed wrapper for the programmable end-of-line values record, adding no members.
 */
namespace RallaVel {
    using System.Diagnostics.CodeAnalysis;

    internal class PDOflash_programmable_eol_values : PDOflash_item<flash_programmable_eol_values> {
        public PDOflash_programmable_eol_values() { }
    }
}
