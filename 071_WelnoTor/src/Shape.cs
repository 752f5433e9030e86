/*
 * Stores a polyline as an ordered list of 2D vertices and keeps a bounding box in step with every
 * edit made through its own methods. getLen computes the total length and the cumulative length at
 * each vertex on demand and caches them; len = -1 marks the cache stale, and each editing method
 * resets it. getPos reads those cumulative lengths to find the point at a given distance along the
 * line. getBlob and setBlob convert the vertices to and from bytes: one type byte followed by
 * float X,Y pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;//供writebyte用

namespace WelnoTor
{
    /// <summary>
    /// 线要素类
    /// </summary>
    public class Shape
    {
        /// <summary>
        /// 顶点列表
        /// </summary>
        protected List<Point2D> pointlist;
        /// <summary>
        /// Distance from the first vertex to each vertex, in vertex order. Only getLen fills it, so
        /// it is valid only while len is cached.
        /// </summary>
        protected List<Double> poslist;
        /// <summary>
        /// 包围盒
        /// </summary>
        protected Box2D bbox;

        /// <summary>
        /// Cached total length. Any value below -0.001 makes getLen recompute both this and
        /// poslist.
        /// </summary>
        protected double len;
        /// <summary>
        /// 构造函数
        /// </summary>
        public Shape()
        {
            pointlist = new List<Point2D>();
            poslist = new List<double>();
            len = -1;
        }
        /// <summary>
        /// 复制构造函数
        /// </summary>
        public Shape(Shape shape)
        {
            // The point list is copied item by item into a new list, and len starts stale, so
            // poslist is rebuilt on first use.
            this.bbox = shape.bbox;
            pointlist = new List<Point2D>();
            poslist = new List<double>();
            for (int i = 0; i < shape.pointlist.Count; i++)
                pointlist.Add(shape.pointlist[i]);
            len = -1;
        }
        /// <summary>
        /// 返回顶点数
        /// </summary>
        public int getNumPoints()
        {
            return this.pointlist.Count;
        }
        /// <summary>
        /// 添加一个顶点
        /// </summary>
        public void addPoint(Point2D position)
        {
            if (this.pointlist.Count == 0) 
                this.bbox = new Box2D(position, position);
            else 
                this.bbox.expand(position);
            len = -1;
            this.pointlist.Add(position);
        }
        public Point2D getPoint(int index)
        {
            if (pointlist.Count < 1)
                return new Point2D(0, 0);
            if (index > pointlist.Count - 1)
                return new Point2D(0, 0);
            return pointlist[index];
        }
        public Point2D getFirstPoint()
        {
            if (pointlist.Count < 1)
                return new Point2D(0, 0);
            return pointlist[0];
        }
        public Point2D getLastPoint()
        {
            int num = pointlist.Count;
            if (num < 1)
                return new Point2D(0, 0);
            return pointlist[num - 1];
        }
        public bool setPoint(int index, Point2D position)
        {
            int num = pointlist.Count;
            if (index < num)
            {
                pointlist[index] = position;
                // The bounding box is rebuilt from every vertex, because the replaced point may
                // have been the one that set an edge of the old box.
                this.bbox = new Box2D(pointlist[0], pointlist[0]);
                for (int i = 1; i < num; i++)
                    this.bbox.expand(pointlist[i]);
                len = -1;
                return true;
            }
            return false;
        }
        public Box2D getBBox()
        {
            return this.bbox;
        }
        /// <summary>
        /// 将线要素转换成二进制流
        /// </summary>
        public byte[] getBlob()
        {
           int count = this.pointlist.Count;
           //写type 1为polyline 2为polygon
           byte type = 1;
           MemoryStream ms = new MemoryStream();
           BinaryWriter writer = new BinaryWriter(ms);
           // Layout is one type byte, then 8 bytes per point (X and Y as 4-byte floats). For
           // example, 3 points give 1 + 24 = 25 bytes. Double coordinates are narrowed to float
           // here.
           writer.Write(type);
           //写点
           for (int i = 0; i < this.pointlist.Count; i++)
           {
               writer.Write((float)this.pointlist[i].X);
               writer.Write((float)this.pointlist[i].Y);
           }
           byte[] blob = new byte[ms.Length];
           // After writing, the stream sits at its end; without rewinding, Read would copy nothing
           // into blob.
           ms.Position = 0;//一定要设置成0
           ms.Read(blob, 0, blob.Length);
           writer.Dispose();
           ms.Dispose();
            return blob;
        }
        /// <summary>
        /// 将二进制流读取
        /// </summary>
        public void setBlob(byte[] data)
        {
            // An empty array returns before clear, so the existing points are kept.
            if (data.Length == 0) return;
            this.clear();
            int num=data.Length;
            MemoryStream ms = new MemoryStream(data);
            BinaryReader reader = new BinaryReader(ms);
            //读type
            byte type = reader.ReadByte();
            if (type == 1)
            {
                // Integer division ignores any trailing partial point. For example, 25 bytes give
                // (25 - 1) / 8 = 3 points. Any type byte other than 1 leaves the shape cleared and
                // empty.
                int n = (num - 1) / 8;//每个点8个字节
                for (int i = 0; i < n; i++)
                {
                    float x = reader.ReadSingle();
                    float y = reader.ReadSingle();
                    this.addPoint(new Point2D(x, y));
                }
            }
            reader.Dispose();
            ms.Dispose();
        }
        /// <summary>
        /// 返回线长度
        /// </summary>
        public double getLen()
        {
            // A non-negative len means the cache is valid; -1 fails this test and forces
            // recomputation.
            if (len >= -0.001) return len;
            len = 0;
            // With fewer than 2 points, the length is cached as 0 and poslist is not filled.
            if (this.pointlist.Count < 2) return 0;
            Point2D p = this.pointlist[0];
            poslist.Clear();
            poslist.Add(0);
            for (int i = 1; i < this.pointlist.Count; i++)
            {
                Point2D q = p;
                p = this.pointlist[i];
                len += (p - q).getNorm();
                poslist.Add(len);
            }
            return len;
        }
        /// <summary>
        /// 返回某一点的坐标
        /// </summary>
        /// <param name="length">该点到起点的长度</param>
        public Point2D getPos(double length)
        {
            int n = this.pointlist.Count;
            if (n < 1) return new Point2D();
            if (length < 0) return this.pointlist[0];
            double len = getLen();
            // Lengths below 0 clamp to the first vertex, and lengths at or past the end clamp to
            // the last vertex, so the searches below only handle 0 <= length < len.
            if (length >= len) return this.pointlist[n - 1];
            // Short lines are walked segment by segment. For points (0,0), (10,0), (10,10) and
            // length 15, the first segment brings l to 10; on the second, lambda = (15 - 10) / 10
            // = 0.5, which gives (10,5).
            if (n < 5)
            {
                double l = 0;
                Point2D p = this.pointlist[0];
                for (int i = 1; i < n; i++)
                {
                    Point2D q = p;
                    p = this.pointlist[i];
                    double newl = (p - q).getNorm();
                    // Near-zero segments are skipped so that lambda never divides by about zero.
                    if (newl <= 0.0001f) continue;
                    if (l + newl >= length)
                    {
                        double lambda = (length - l) / newl;
                        return (q.getVector2D() * (1 - lambda) + p.getVector2D() * lambda).getPoint2D();
                    }
                    else
                        l += newl;
                }
            }
            else
            {
                //使用二分法加速,如果点数大于5的话速度快很多
                int minId = 0;
                double minPos = 0;
                int maxId = n - 1;
                double maxPos = len;
                // The loop keeps poslist[minId] <= length < poslist[maxId] until the two ids are
                // adjacent. For poslist [0,3,7,12,20] and length 10, it checks id 2 (7, so min =
                // 2), then id 3 (12, so max = 3), and lambda = (10 - 7) / 5 = 0.6.
                while (minId < maxId - 1)
                {
                    int checkId = (minId + maxId) / 2;
                    double checkPos = this.poslist[checkId];
                    // A length within 0.01 of a vertex's position returns that vertex directly.
                    if (Math.Abs(length - checkPos) < 0.01f)
                        return this.pointlist[checkId];

                    if (length < checkPos)
                    {
                        maxId = checkId; maxPos = checkPos;
                    }
                    else
                    {
                        minId = checkId; minPos = checkPos;
                    }
                }
                // A zero-length bracketing segment returns its first vertex instead of dividing by
                // zero.
                if (Math.Abs(maxPos - minPos) < 0.01f)
                    return this.pointlist[minId];

                double lambda = (length - minPos) / (maxPos - minPos);
                return (this.pointlist[minId].getVector2D() * (1 - lambda) + this.pointlist[maxId].getVector2D() * lambda).getPoint2D();
            }
            return new Point2D();
        }
        /// <summary>
        /// 清空顶点列表
        /// </summary>
        public void clear()
        {
            len = -1;
            this.bbox = new Box2D();
            pointlist.Clear();
            poslist.Clear();
        }
        /// <summary>
        /// 添加一条线
        /// </summary>
        public void addShape(Shape shape)
        {
            // Starting at index 1 leaves out the appended shape's first vertex, so a shape that
            // begins where this one ends joins without repeating that vertex.
            for(int i=1;i<shape.pointlist.Count;i++) 
                addPoint(shape.pointlist[i]);
        }
        /// <summary>
        /// 返回点列表
        /// </summary>
        public List<Point2D> getPointlist()
        {
            // This is the live internal list: changes made through it do not update bbox or mark
            // len stale.
            return pointlist;
        }
    }
}
