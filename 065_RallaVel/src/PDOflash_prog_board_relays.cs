/*
 * Presents each onboard relay of the board relay record as a bindable wrapper with a 1-based
 * number and a byte-typed relay type. The wrapper list is built on first read, one wrapper per
 * onboard_relay element, and then cached. Each wrapper holds only its parent and its index, so
 * reads and writes go straight to the parent's current record.
 */
namespace RallaVel
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    internal class PDOflash_prog_board_relays : PDOflash_item<flash_prog_board_relays>, INotifyPropertyChanged
    {
        private IEnumerable<programmable_relay_wrapper> _programmable_relay_wrappers;

        public PDOflash_prog_board_relays() { }

        public event PropertyChangedEventHandler PropertyChanged;
        public void NotifyPropertyChanged(string info)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public IEnumerable<programmable_relay_wrapper> programmable_relay_wrappers
        {
            get
            {
                if (this._programmable_relay_wrappers == null)
                {
                    // The wrapper count is fixed by the array length at first access, and ToArray
                    // ensures repeated reads return the same wrapper instances.
                    this._programmable_relay_wrappers = this.it.onboard_relay.Select((n, i) => new programmable_relay_wrapper(i, this)).ToArray();
                }
                return this._programmable_relay_wrappers;
            }
        }

        public class programmable_relay_wrapper
        {
            private readonly PDOflash_prog_board_relays _parent;
            private readonly int _index;

            public programmable_relay_wrapper(int index, PDOflash_prog_board_relays parent)
            {
                this._parent = parent;
                this._index = index;
            }

            public byte type
            {
                get
                {
                    // Reads through the parent each time, so later changes to the record are seen.
                    return (byte)this._parent.it.onboard_relay[this._index].type;
                }
                set
                {
                    // The byte is cast straight to the enum; no range check is made.
                    this._parent.it.onboard_relay[this._index].type = (programmable_relay.Enum_type)value;
                }
            }

            public int Number
            {
                get
                {
                    // 1-based display number: index 0 is relay 1.
                    return this._index + 1;
                }
            }
        }
    }
}
