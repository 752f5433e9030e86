/*
 * Holds the packed handle field and converts handleinfo, an unpacked digit array with its level,
 * back into that handle. The QuadTile64 methods decode with getInfo and rebuild through setInfo.
 */
using System;
using UInt64T = System.UInt64; //NameSpace System

namespace WelnoTor
{
    internal struct handleinfo
    {
        public byte[] uc;
        public UInt32 level;
        /// <summary>
        /// Allocates 32 digit slots, enough for every slot getInfo writes.
        /// </summary>
        public static handleinfo create()
        {
            handleinfo ret=new handleinfo();
            ret.uc = new byte[0x20];
            ret.level = 0;
            return ret;
        }
    }

    public partial struct QuadTile64
    {
        private UInt64T handle;

        public QuadTile64(UInt64T id)
        {
            this.handle = id;
        }

        /// <summary>
        /// The handle is zeroed first because a struct constructor must assign every field before
        /// the Name setter can run.
        /// </summary>
        public QuadTile64(string bing)
        {
            this.handle = 0;
            this.Name = bing;
        }

        /// <summary>
        /// A level above 30 becomes Null. Otherwise it starts with the marker in the top bits, and
        /// for each digit from last to first shifts right and puts the digit in the top two bits; a
        /// final shift restores the leading 00. For level 1 with digit 3, the value goes
        /// 0x4000000000000000, then 0xD000000000000000, then 0x3400000000000000.
        /// </summary>
        private void setInfo(handleinfo info)
        {
            if (info.level > 30)
            {
                this.handle = 0;
            }
            else
            {
                this.handle = 0x4000000000000000;
                for (Int32 c = (Int32)info.level - 1; c >= 0; c--)
                {
                    this.handle = (this.handle >> 2) | (((UInt64T)info.uc[c]) << 0x3e);
                }

                this.handle >>= 2;
            }
        }
    }
}
