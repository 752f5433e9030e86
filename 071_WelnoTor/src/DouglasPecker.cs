/*
 * Keeps line segments in a binary heap so that the segment with the largest priority can be taken
 * out first. The heap puts the element that is smallest by CompareTo at the root. DP_Segment
 * reverses its comparison, so Dequeue returns the segment with the highest priority.
 */
using System;
using System.Collections.Generic;

namespace WelnoTor
{
    /// <summary>
    /// Douglas-Pecker 方法化简线
    /// </summary>
    internal class DP_Segment : IComparable<DP_Segment>
    {
        //线段两个顶点的世界坐标
        public Point3D p0, p1;
        //线段两个顶点的投影坐标的顶点索引
        public int n0, n1;
        //优先级： Douglas-Peucker 与首尾线段的距离
        public double priority;
        //线段列表中的位置
        public int index;
        // 按优先级比较，优先级大的排在前面
        public int CompareTo(DP_Segment other)
        {
            // The order is reversed: a segment with priority 5 compared with one of priority 3
            // returns -1, so it counts as smaller and rises to the heap root.
            if (this.priority < other.priority) return 1;
            if (this.priority > other.priority) return -1;
            return 0;
        }
    }
    /// <summary>
    /// 优先队列
    /// 为了提高查找效率，使用该数据结构来管理DP_Segment
    /// 经过使用这样的数据结构之后，每次从数据集合中找出“优先级”最大的那一段进行细化
    /// </summary>
    internal class PriorityQueue<T> where T : IComparable<T>
    {
        //实际使用的数据结构
        private List<T> data;
        /// <summary>
        /// Elements are stored in binary-heap array order: the children of index i sit at 2i+1 and
        /// 2i+2, and no child is smaller than its parent.
        /// </summary>
        public PriorityQueue()
        {
            this.data = new List<T>();
        }
        /// <summary>
        /// 加入一个元素
        /// </summary>
        public void Enqueue(T item)
        {
            data.Add(item);		
	        int i = data.Count-1;	               
	        while (i > 0) 
            {	
		        int parenti = (i-1) / 2;                                                      
		        // Sifting up stops as soon as the new item is not smaller than its parent, so an
		        // item equal to its parent stays below it.
		        if (data[i].CompareTo(data[parenti]) >= 0){
                    break;                
                }
		        // Swap 交换
		        T temp = data[i];
                data[i] = data[parenti];
		        data[parenti] = temp;
		        i = parenti;
	        }//结束循环
        }
        /// <summary>
        /// 返回集合中的元素个数
        /// </summary>
        public int Count()
        {
              return data.Count;
        }
        /// <summary>
        /// 返回顶端的元素 输入排序之后的集合数据结构data中的首元素
        /// </summary>
        public T Peek(){
            return data[0];
        }
        /// <summary>
	    /// //返回最大。如果二叉树为空,会出现异常		
	    /// </summary>
        public T Dequeue()
        {
		    // assumes pq is not empty; up to calling code			
	        // 数据集合的上限数目
            int lastIndex = data.Count-1; 
	        T frontItem = data[0];   // save
	        // The last element is moved into the root and sifted down. With one element it is
	        // copied onto itself and then removed, which leaves the list empty. An empty queue
	        // throws at data[0].
	        data[0] = data[lastIndex];
            data.RemoveAt(lastIndex);		
            //数据集合的上限目标向上变更一个
	        --lastIndex;             

	        int parentIndex = 0;     
	        while (true)
	        {
		        int leftChildIndex = 2 * parentIndex + 1; 
                if (leftChildIndex>lastIndex)
                    break;  
		        int rightChildIndex = leftChildIndex + 1;          
		        // The smaller child is picked so that the value swapped up is no larger than its
		        // sibling.
		        if (rightChildIndex <= lastIndex)
			        if (data[rightChildIndex].CompareTo(data[leftChildIndex])<0)
				        leftChildIndex = rightChildIndex;                    
		        if (data[parentIndex].CompareTo(data[leftChildIndex])<=0)
			        break;   
		        // 交换
		        T temp = data[parentIndex];
                data[parentIndex] = data[leftChildIndex];
		        data[leftChildIndex] = temp;
		        parentIndex = leftChildIndex;
	       } 
          return frontItem;
        }
    }
}
