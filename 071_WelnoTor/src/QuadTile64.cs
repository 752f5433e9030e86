/*
 * Addresses quadtree cells by packing a path of 2-bit quadrant digits into one 64-bit handle: two
 * zero bits, then the digits from the most significant end, then a 01 marker pair whose depth
 * gives the level, 0 to 30. Most operations unpack the handle with getInfo into a digit array,
 * change digits or the level, and repack with setInfo. Digit bit 0 selects the larger-X half and
 * bit 1 the smaller-Y half, and getSet and getBBox follow this when mapping points and handles to
 * boxes. Static helpers convert names and Int64 ids, which are a leading 3 followed by digits, to
 * quadkey and level/x/y forms.
 */
using System;
using System.Collections.Generic;
using Int64T = System.Int64;//NameSpace System
using UInt64T = System.UInt64; //NameSpace System

namespace WelnoTor
{
    public partial struct QuadTile64
    {
        #region propaties
        public bool Valid { get { return isValid(); } }
        public UInt64T UInt { get { return getUInt(); } set { setUInt(value); } }
        public UInt64T MinUInt {  get { return getMinUInt(); } }
        public UInt64T MaxUInt {  get { return getMaxUInt(); } }
        public UInt32 Level { get { return getLevel(); } }
        public QuadTile64 Parent { get { return getParent(); } }
        public byte Number { get { return getNum(); } }
        public string Name { get { return getName(); } set { setName(value); } }
        public QuadTile64 East { get { return GetEast(); } }
        public QuadTile64 West { get { return GetWest(); } }
        public QuadTile64 South { get { return GetSouth(); } }
        public QuadTile64 North { get { return GetNorth(); } }
        public bool IsEastest{ get { return GetIsEastest(); } }
        public bool IsSouthest { get { return GetIsSouthest(); } }
        public bool IsWestest{ get { return GetIsWestest(); } }
        /// <summary>
        /// Returns a new array with the children for digits 0 to 3 in that order. On a level-30
        /// tile every entry is Null, since setInfo rejects level 31.
        /// </summary>
        public QuadTile64[] Childs
        {
            get
            {
                QuadTile64[] oC = new QuadTile64[4];
                for(byte c = 0; c < 4; c++)
                {
                    oC[c] = getChild(c);
                }
                return oC;
            }
        }
        public static QuadTile64 Root { get { return getRoot(); } }
        public static QuadTile64 Null { get { return getNull(); } }
        #endregion
        /// <summary>
        /// A tile is valid when its handle is nonzero and getLevel finds a 01 pair followed only by
        /// zero bits. Otherwise getLevel gives 31 and the tile counts as invalid.
        /// </summary>
        public bool isValid()
        {
            if(handle == 0)
            {
                return false;
            }
            if(getLevel() >= 31)
            {
                return false;
            }
            return true;
        }
        public UInt64T getUInt()
        {
            return handle;
        }
        /// <summary>
        /// Stores the raw value first, then reports through the return value whether it decodes to
        /// a valid tile.
        /// </summary>
        public bool setUInt(UInt64T handle)
        {
            this.handle = handle;
            if(isValid())
            {
                return true;
            }
            else
            {
                handle = 0;
                return false;
            }
        }
        /// <summary>
        /// Clears the marker's low bit, leaving the digits followed by zeros, which is the smallest
        /// handle any tile inside this one can have. For level 1 with digit 3, handle
        /// 0x3400000000000000, the mask is 0x8000000000000000 shifted right by 5, which is
        /// 0x0400000000000000, so the result is 0x3000000000000000. For the root the result is 0.
        /// </summary>
        public UInt64T getMinUInt()
        {
            UInt64T ret = this.handle;
            UInt64T mask = 0x8000000000000000;
            Int32 i;
            i = (Int32)getLevel();
            mask >>= (3 + i*2);
            mask = ~mask;
            return ret & mask;
        }
        /// <summary>
        /// Sets every bit below the digits, so together with MinUInt it brackets the handles of
        /// this tile and all its descendants. For 0x3400000000000000 (level 1) the mask is all ones
        /// shifted right by 4, which is 0x0FFFFFFFFFFFFFFF, giving 0x3FFFFFFFFFFFFFFF. The root
        /// gives the same value.
        /// </summary>
        public UInt64T getMaxUInt()
        {
            UInt64T ret = this.handle;
            UInt64T mask = 0xFFFFFFFFFFFFFFFF;
            Int32 i;
            i = (Int32)getLevel();
            mask >>= (2 + i * 2);
            return ret | mask;
        }
        /// <summary>
        /// Drops the two leading zero bits, then shifts by one digit per step until the remainder
        /// is exactly the 01 marker followed by zeros. The number of shifts is the level. For
        /// 0x3400000000000000 the first shifted value is 0xD000000000000000 and the next is
        /// 0x4000000000000000, so the level is 1.
        /// </summary>
        public UInt32 getLevel()
        {
            UInt64T uh = handle;
            uh <<= 2;
            for (UInt32 level = 0; level < 32; level++)
            {
                if (uh == 0x4000000000000000)
                {
                    return level;
                }
                uh <<= 2;
            }

            // If no marker is found the loop gives 31, and isValid treats 31 as invalid because no
            // well-formed handle has that level.
            return 31;
        }
        /// <summary>
        /// Null stays Null and the root is its own parent. Other tiles drop their last digit by
        /// lowering the level, and setInfo then leaves that digit out when repacking.
        /// </summary>
        public QuadTile64 getParent()
        {
            if(handle==0)
            {
                return getNull();
            }
            else if(handle==0x1000000000000000)
            {
                return getRoot();
            }
            else
            {
                QuadTile64 qt = new QuadTile64();
                handleinfo hfoinfo = getInfo();
                hfoinfo.level -= 1U;
                qt.setInfo(hfoinfo);
                return qt;
            }
        }
        /// <summary>
        /// Appends child as the next digit; only the values 0 to 3 fit the 2-bit digit slot. On a
        /// level-30 tile the new level is 31, which setInfo turns into the Null handle.
        /// </summary>
        public QuadTile64 getChild(byte child)
        {
            handleinfo hfoinfo = getInfo();
            hfoinfo.uc[hfoinfo.level] = child;
            hfoinfo.level += 1U;
            QuadTile64 qt = new QuadTile64();
            qt.setInfo(hfoinfo);
            return qt;
        }
        /// <summary>
        /// Returns the last digit, which is the quadrant this tile occupies within its parent.
        /// </summary>
        public byte getNum()
        {
            handleinfo hfoinfo = getInfo();
            return hfoinfo.uc[hfoinfo.level - 1];
        }
        /// <summary>
        /// The root has no digits and is named "4". Other tiles are named by their digits from the
        /// top level down, so the level-3 tile with digits 3, 0, 1 is "301".
        /// </summary>
        public string getName()
        {
            handleinfo hfoinfo = getInfo();
            string st = "";
            if(hfoinfo.level == 0)
            {
                st = st + "4";
                return st;
            }
            else
            {
                for(UInt32 c = 0; c < hfoinfo.level; c++)
                {
                    string printst = ((Int32)hfoinfo.uc[c]).ToString();
                    st = st + printst;
                }

                return st;
            }

        }
        /// <summary>
        /// Inverse of getName: "4" gives the root, and otherwise each character becomes one digit
        /// through Convert.ToByte, which throws a FormatException for a non-numeric character. A
        /// resulting level above 30 makes setInfo store the Null handle.
        /// </summary>
        public void setName(string name)
        {
            if(name == "4")
            {
                handle = QuadTile64.getRoot().getUInt();
            }
            else
            {
                handleinfo hfoinfo = handleinfo.create();
                hfoinfo.level = (UInt32)name.Length;
                for (Int32 c = 0; c < name.Length; c++)
                {
                    hfoinfo.uc[c] = Convert.ToByte(name.Substring(c, 1));
                }
                this.setInfo(hfoinfo);
            }
        }
        /// <summary>
        /// Steps one tile east at the same level by adding one to the X bits of the digits, like
        /// binary addition from the last digit. A 0 becomes 1 and a 2 becomes 3, and the loop
        /// stops; a 1 or 3 drops to 0 or 2 and carries to the parent digit. For "301" the last 1
        /// becomes 0 and the 0 before it becomes 1, giving "310". When every digit is 1 or 3, the
        /// result wraps to the westmost column. At level 0 the start index is -1, so the root
        /// returns itself.
        /// </summary>
        public QuadTile64 GetEast()
        {
            handleinfo hfoinfo = getInfo();
            for (Int32 i = (Int32)(hfoinfo.level - 1); i >= 0; i--)
            {
                if (hfoinfo.uc[i] == 0)
                {
                    hfoinfo.uc[i] = 1;
                    break;
                }
                else if (hfoinfo.uc[i] == 1)
                {
                    hfoinfo.uc[i] = 0;
                }
                else if (hfoinfo.uc[i] == 2)
                {
                    hfoinfo.uc[i] = 3;
                    break;
                }
                else if (hfoinfo.uc[i] == 3)
                {
                    hfoinfo.uc[i] = 2;
                }
            }
            QuadTile64 qt = new QuadTile64();
            qt.setInfo(hfoinfo);
            return qt;
        }
        /// <summary>
        /// True when no digit selects a west half (0 or 2), so GetEast would wrap. The root has no
        /// digits and counts as eastmost.
        /// </summary>
        public bool GetIsEastest()
        {
            handleinfo hfoinfo = getInfo();
            for (Int32 i = (Int32)(hfoinfo.level - 1); i >= 0; i--)
            {
                if (hfoinfo.uc[i] == 0)
                {
                    return false;
                }
                else if (hfoinfo.uc[i] == 1)
                {
                }
                else if (hfoinfo.uc[i] == 2)
                {
                    return false;
                }
                else if (hfoinfo.uc[i] == 3)
                {
                }
            }
            return true;
        }
        /// <summary>
        /// True when every digit is 2 or 3, the smaller-Y half at each level, so GetSouth would
        /// wrap. Also true for the root.
        /// </summary>
        public bool GetIsSouthest()
        {
            handleinfo hfoinfo = getInfo();
            for (Int32 i = (Int32)(hfoinfo.level - 1); i >= 0; i--)
            {
                if (hfoinfo.uc[i] == 0)
                {
                    return false;
                }
                else if (hfoinfo.uc[i] == 1)
                {
                    return false;
                }
                else if (hfoinfo.uc[i] == 2)
                {
                }
                else if (hfoinfo.uc[i] == 3)
                {
                }
            }
            return true;
        }
        /// <summary>
        /// True when no digit is 1 or 3, so every step chose the smaller-X half and GetWest would
        /// wrap. Also true for the root.
        /// </summary>
        public bool GetIsWestest()
        {
            handleinfo hfoinfo = getInfo();
            for (Int32 i = (Int32)(hfoinfo.level - 1); i >= 0; i--)
            {
                if (hfoinfo.uc[i] == 0)
                {
                }
                else if (hfoinfo.uc[i] == 1)
                {
                    return false;
                }
                else if (hfoinfo.uc[i] == 2)
                {
                }
                else if (hfoinfo.uc[i] == 3)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Mirror of GetEast that subtracts one from the X bits. A 1 or 3 becomes 0 or 2 and the
        /// loop stops; a 0 or 2 becomes 1 or 3 and borrows from the parent digit. "310" gives
        /// "301", and "00" wraps to "11".
        /// </summary>
        public QuadTile64 GetWest()
        {
            handleinfo hfoinfo = getInfo();
            for (Int32 i = (Int32)(hfoinfo.level - 1); i >= 0; i--)
            {
                if (hfoinfo.uc[i] == 0)
                {
                    hfoinfo.uc[i] = 1;
                }
                else if (hfoinfo.uc[i] == 1)
                {
                    hfoinfo.uc[i] = 0;
                    break;
                }
                else if (hfoinfo.uc[i] == 2)
                {
                    hfoinfo.uc[i] = 3;
                }
                else if (hfoinfo.uc[i] == 3)
                {
                    hfoinfo.uc[i] = 2;
                    break;
                }
            }
            QuadTile64 qt = new QuadTile64();
            qt.setInfo(hfoinfo);
            return qt;
        }
        /// <summary>
        /// Moves toward larger Y by clearing bit 1. A 2 or 3 becomes 0 or 1 and the loop stops; a 0
        /// or 1 becomes 2 or 3 and borrows from the parent digit. "02" gives "00", while "00" wraps
        /// to "22".
        /// </summary>
        public QuadTile64 GetNorth()
        {
            handleinfo hfoinfo = getInfo();
            for (Int32 i = (Int32)(hfoinfo.level - 1); i >= 0; i--)
            {
                if (hfoinfo.uc[i] == 0)
                {
                    hfoinfo.uc[i] = 2;
                }
                else if (hfoinfo.uc[i] == 1)
                {
                    hfoinfo.uc[i] = 3;
                }
                else if (hfoinfo.uc[i] == 2)
                {
                    hfoinfo.uc[i] = 0;
                    break;
                }
                else if (hfoinfo.uc[i] == 3)
                {
                    hfoinfo.uc[i] = 1;
                    break;
                }
            }
            QuadTile64 qt = new QuadTile64();
            qt.setInfo(hfoinfo);
            return qt;
        }
        /// <summary>
        /// Moves toward smaller Y by setting bit 1. A 0 or 1 becomes 2 or 3 and the loop stops; a 2
        /// or 3 becomes 0 or 1 and carries to the parent digit. "00" gives "02", and "22" wraps to
        /// "00".
        /// </summary>
        public QuadTile64 GetSouth()
        {
            handleinfo hfoinfo = getInfo();
            for (Int32 i = (Int32)(hfoinfo.level - 1); i >= 0; i--)
            {
                if (hfoinfo.uc[i] == 0)
                {
                    hfoinfo.uc[i] = 2;
                    break;
                }
                else if (hfoinfo.uc[i] == 1)
                {
                    hfoinfo.uc[i] = 3;
                    break;
                }
                else if (hfoinfo.uc[i] == 2)
                {
                    hfoinfo.uc[i] = 0;
                }
                else if (hfoinfo.uc[i] == 3)
                {
                    hfoinfo.uc[i] = 1;
                }
            }
            QuadTile64 qt = new QuadTile64();
            qt.setInfo(hfoinfo);
            return qt;
        }
        /// <summary>
        /// The root handle is the 01 marker right after the two zero bits, with no digits. getLevel
        /// reads it as level 0, so setUInt accepts it.
        /// </summary>
        public static QuadTile64 getRoot()
        {
            QuadTile64 qt = new QuadTile64();
            qt.setUInt(0x1000000000000000);
            return qt;
        }
        /// <summary>
        /// The default struct value with handle 0, which isValid rejects.
        /// </summary>
        public static QuadTile64 getNull()
        {
            return new QuadTile64();
        }
        /// <summary>
        /// Descends level times from the root, each time picking the quadrant of the current box
        /// that holds pos and narrowing the box to it. A pos outside quadTreeBBox gives Null. With
        /// box (0,0)-(8,8), pos (6,1) and level 2, the first midpoint (4,4) gives digit 3 and box
        /// (4,0)-(8,4). The second midpoint (6,2) gives digit 2, since 6 is not greater than 6, so
        /// the result is named "32".
        /// </summary>
        public static QuadTile64 getSet(Box2D quadTreeBBox, Point2D pos, Int32 level)
        {
            Box2D rt_bb = quadTreeBBox;
            if (!rt_bb.isContaining(pos))
            {
                return getNull();
            }
            QuadTile64 tg = getRoot();
            for (Int32 i = level; i > 0; i--)
            {
                Point2D rt_min = rt_bb.Min;
                Point2D rt_max = rt_bb.Max;
                Point2D rt_mid = ((rt_min.getVector2D() + rt_max.getVector2D()) * 0.5).getPoint2D();
                byte child = 0;
                // Strict comparisons send a point lying on a midline to the smaller-X and larger-Y
                // quadrant.
                if (pos.X > rt_mid.X)
                {
                    child = (byte)(child | 1);
                }
                if (pos.Y < rt_mid.Y)
                {
                    child = (byte)(child | 2);
                }
                tg = tg.getChild(child);
                // Uses the same quadrant boxes as getBBox, so a handle from getSet maps back to a
                // box that contains pos.
                if (child == 0)
                {
                    rt_bb = new Box2D(new Point2D(rt_min.X, rt_mid.Y), new Point2D(rt_mid.X, rt_max.Y));
                }
                else if (child == 1)
                {
                    rt_bb = new Box2D(new Point2D(rt_mid.X, rt_mid.Y), new Point2D(rt_max.X, rt_max.Y));
                }
                else if (child == 2)
                {
                    rt_bb = new Box2D(new Point2D(rt_min.X, rt_min.Y), new Point2D(rt_mid.X, rt_mid.Y));
                }
                else if(child ==3)
                {
                    rt_bb = new Box2D(new Point2D(rt_mid.X, rt_min.Y), new Point2D(rt_max.X, rt_mid.Y));
                }
            }
            return tg;
        }
        /// <summary>
        /// Collects the distinct handles at the given level for a grid of sample points over box.
        /// The tile at box.Min fixes the step, so points are spaced one tile apart starting from
        /// the box's minimum corner. Each axis takes the size ratio plus one samples, so the grid
        /// extends to the box's far edges.
        /// </summary>
        public static UInt64T[] getHandlesFromBox(Box2D quadTreeBBox, Box2D box, Int32 level)
        {
            QuadTile64 mmh = getSet(quadTreeBBox, box.Min, level);
            Box2D handlebox = getBBox(quadTreeBBox, mmh);
            List<UInt64T> list = new List<UInt64T>();
            for (Int32 i = 0; i < (box.Height / handlebox.Height + 1); i++)
            {
                for (Int32 j = 0; j < (box.Width / handlebox.Width + 1); j++)
                {
                    Point2D pos = new Point2D(box.XMin + (j * handlebox.Width), box.YMin + (i * handlebox.Height));
                    QuadTile64 th = getSet(quadTreeBBox, pos, level);
                    // Keeps each handle once, in the order first found, by scanning the list for
                    // every sample.
                    if (!list.Contains(th.getUInt()))
                    {
                        list.Add(th.getUInt());
                    }
                }
            }
            return list.ToArray();
        }
        /// <summary>
        /// Replays the digits from the top, halving the box into each digit's quadrant with the
        /// same layout as getSet. The loop ends when the remainder is the bare marker. An invalid
        /// handle, including Null, yields the whole quadTreeBBox, and so does the root.
        /// </summary>
        public static Box2D getBBox(Box2D quadTreeBBox, QuadTile64 handle)
        {
            if (!handle.isValid())
            {
                return quadTreeBBox;
            }
            UInt64T uh = handle.getUInt();
            Box2D rt = quadTreeBBox;
            uh <<= 2;
            while (uh != 0x4000000000000000)
            {
                Point2D min = rt.Min;
                Point2D max = rt.Max;
                Point2D mid = new Point2D(min.X + (rt.Width / 2), min.Y + (rt.Height / 2));
                // Takes the current digit from the top two bits. The value is always 0 to 3, so
                // the range check never skips a step.
                UInt64T bit = (uh & 0xC000000000000000) >> 62;
                UInt64T bit1 = bit;
                if (bit1 <= 3)
                {
                    switch ((Int32)bit1)
                    {
                        case 0:
                            rt = new Box2D(new Point2D(min.X, mid.Y), new Point2D(mid.X, max.Y));
                            break;
                        case 1:
                            rt = new Box2D(new Point2D(mid.X, mid.Y), new Point2D(max.X, max.Y));
                            break;
                        case 2:
                            rt = new Box2D(new Point2D(min.X, min.Y), new Point2D(mid.X, mid.Y));
                            break;
                        case 3:
                            rt = new Box2D(new Point2D(mid.X, min.Y), new Point2D(max.X, mid.Y));
                            break;
                    }
                }
                uh <<= 2;
            }
            return rt;
        }
        /// <summary>
        /// Center of the tile's box, or of the whole tree box when the handle is invalid.
        /// </summary>
        public static Point2D GetCenter(Box2D quadTreeBBox, QuadTile64 handle)
        {
            Box2D bb = getBBox(quadTreeBBox, handle);
            return new Point2D(bb.XMin+ bb.Width / 2, bb.YMin + bb.Height / 2);
        }
        public static string GetName(UInt64T id)
        {
            QuadTile64 mmh = new QuadTile64(id);
            return mmh.Name;
        }
        /// <summary>
        /// Lists the base-4 digits of id from the least significant upward and stops when the
        /// quotient reaches 0, so zero or a negative id gives an empty string. The id 241, which
        /// convertBing2ID builds from "301", gives "1033", ending in the id's leading 3.
        /// </summary>
        public static string getMMStringFromID(Int64T id)
        {
            string st = "";
            for (Int64T i = id; i > 0; i/=0x04)
            {
                byte b = (byte)(i & 3);
                st += b.ToString();
            }
            return st;
        }
        public static string getBingStringFromID(Int64T id)
        {
            return convertMM2Bing(getMMStringFromID(id));
        }
        public static string getOSMStringFromID(Int64T id)
        {
            return convertMM2OSM(getMMStringFromID(id));
        }
        /// <summary>
        /// Drops the final character, the id form's marker 3, and reverses the rest into
        /// most-significant-first order, so "1033" gives "301".
        /// </summary>
        public static string convertMM2Bing(string st)
        {
            if (st.Length == 0)
            {
                return "";
            }

            char[] c = st.Remove(st.Length-1,1).ToCharArray();
            Array.Reverse(c);
            return new string(c, 0, c.Length);

        }
        /// <summary>
        /// Returns "level/x/y", reading each digit's bit 0 into x and bit 1 into y. An empty string
        /// gives "" and a one-character string gives "0/0/0".
        /// </summary>
        public static string convertMM2OSM(string st)
        {
            if (st.Length == 0)
            {
                return "";
            }
            Int32 level = 0;
            Int32 x = 0;
            Int32 y = 0;
            if (st.Length > 1)
            {
                // Skips the final marker character and builds x and y from the most significant
                // digit down. For example, "301" gives level 2, x = 1, y = 1.
                for (Int32 i = st.Length - 2; i >= 0; i--)
                {
                    if (st[i] == '2')
                    {
                        x = 2 * x + 0;
                        y = 2 * y + 1;

                    }
                    else if (st[i] == '3')
                    {
                        x = 2 * x + 1;
                        y = 2 * y + 1;
                    }
                    else if (st[i] == '1')
                    {
                        x = 2 * x + 1;
                        y = 2 * y + 0;
                    }
                    else if (st[i] == '0')
                    {
                        x = 2 * x + 0;
                        y = 2 * y + 0;
                    }
                    level++;
                }
            }


            return level.ToString() + "/" + x.ToString() + "/" + y.ToString();
        }
        public static void ToTileXY(UInt64T handle, out Int32 tileX, out Int32 tileY, out Int32 levelOfDetail)
        {
            QuadTile64.ToTileXY(new QuadTile64(handle), out tileX, out tileY, out levelOfDetail);
        }
        /// <summary>
        /// Decodes the tile's name most significant digit first, ORing bit 0 of each digit into
        /// tileX and bit 1 into tileY at the bit for that depth. "301" gives tileX 5, tileY 4 and
        /// levelOfDetail 3. The root's name "4" sets the level to 0 and leaves both coordinates 0.
        /// Any other character raises ArgumentException.
        /// </summary>
        public static void ToTileXY(QuadTile64 tile, out Int32 tileX, out Int32 tileY, out Int32 levelOfDetail)
        {
            tileX = tileY = 0;
            string quadKey = tile.Name;
            levelOfDetail = quadKey.Length;
            for (Int32 i = levelOfDetail; i > 0; i--)
            {
                Int32 mask = 1 << (i - 1);
                switch (quadKey[levelOfDetail - i])
                {
                    case '0':
                        break;

                    case '1':
                        tileX |= mask;
                        break;

                    case '2':
                        tileY |= mask;
                        break;

                    case '3':
                        tileX |= mask;
                        tileY |= mask;
                        break;

                    case '4':
                        levelOfDetail = 0;
                        break;

                    default:
                        throw new ArgumentException("Invalid QuadKey digit sequence.");
                }
            }
        }
        /// <summary>
        /// Reads digits the same way as convertMM2OSM but returns the numbers through out
        /// parameters. A string of length 0 or 1 leaves all three at 0.
        /// </summary>
        public static void convertMM2XYZ(string st,out Int32 x, out Int32 y, out Int32 level)
        {
            level = 0;
            x = 0;
            y = 0;
            if (st.Length == 0)
            {
                return;
            }
            if (st.Length > 1)
            {
                for (Int32 i = st.Length - 2; i >= 0; i--)
                {
                    if (st[i] == '2')
                    {
                        x = 2 * x + 0;
                        y = 2 * y + 1;

                    }
                    else if (st[i] == '3')
                    {
                        x = 2 * x + 1;
                        y = 2 * y + 1;
                    }
                    else if (st[i] == '1')
                    {
                        x = 2 * x + 1;
                        y = 2 * y + 0;
                    }
                    else if (st[i] == '0')
                    {
                        x = 2 * x + 0;
                        y = 2 * y + 0;
                    }
                    level++;
                }
            }

        }
        /// <summary>
        /// Starts from 3 and appends each quadkey character as a 2-bit digit, so "301" becomes 3,
        /// 15, 60, 241. A string over 32 characters, or any character other than 0 to 3, returns 3,
        /// the same value an empty string gives.
        /// </summary>
        public static Int64T convertBing2ID(string st)
        {
            Int64T err = 0x03;
            Int64T kstart = err;
            Int64T id = kstart;
            if (st.Length > 0x20)
            {
                return err;
            }

            for (Int32 i = 0; i < st.Length; i++)
            {
                id = id << 2;
                if (st[i] == '0')
                {
                    id = id << 0;
                    continue;
                }
                if (st[i] == '1')
                {
                    id = id + 1;
                    continue;
                }
                if (st[i] == '2')
                {
                    id += 2;
                    continue;
                }
                if (st[i] == '3')
                {
                    id = id + 3;
                    continue;
                }
                return err;
            }

            return id;
        }
        /// <summary>
        /// Unpacks the handle into one digit per level, reading two bits at a time from the top
        /// until only the marker remains. Unused slots stay 0, and level counts the digits read.
        /// With no marker, all 31 slots are read and level is 31, which setInfo and isValid both
        /// treat as out of range.
        /// </summary>
        internal handleinfo getInfo()
        {
            handleinfo hf = handleinfo.create();
            UInt64T uh = handle;
            uh <<= 2;
            hf.level = 0;
            for (UInt32 c = 0; c < 31; c++)
            {
                if (uh != 0x4000000000000000)
                {
                    hf.uc[c] = (byte)((uh & 0xC000000000000000) >> 62);
                    uh <<= 2;
                    hf.level = c + 1;
                }
                else
                {
                    hf.uc[c] = 0;
                }
            }
            return hf;
        }
    }

}
