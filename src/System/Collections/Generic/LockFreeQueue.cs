/*
 * A fixed-size ring buffer in which head and tail only grow and are reduced modulo capacity to
 * index items, with Count being their difference.
 */
using System.Threading;

namespace System.Collections.Generic
{
    /*
     * 无锁队列的实现也是基于环形队列(circular queue)的. 对于单生产者单消费者队列,可以做到不使用任何锁和轻量级原子操作.
     * 但是,对于多线程入队列,就必须支持并发安全的访问入队指针, ConcurrentQueue就是基于多生产者多消费者(MPMC)实现的.
     */
    public class LockFreeQueue<T>
    {
        public int head;
        public int tail;
        public T[] items;
        private int capacity;

        public LockFreeQueue()
            : this(64)
        {
        }

        public LockFreeQueue(int count)
        {
            items = new T[count];
            tail = head = 0;
            capacity = count;
        }

        public int Count
        {
            get
            {
                return tail - head;
            }
        }

        /// <summary>
        /// Determines whether this instance is empty.
        /// </summary>
        /// <returns><c>true</c> if this instance is empty; otherwise, <c>false</c>.</returns>
        public bool IsEmpty()
        {
            return head == Volatile.Read(ref tail);
        }

        /// <summary>
        /// 清空队列.
        /// </summary>
        public void Clear()
        {
            head = tail = 0;
        }

        private bool IsFull()
        {
            // The queue is full when tail is capacity items ahead of head, for example capacity
            // 64, head 3 and tail 67.
            return tail - head >= capacity;
        }

        public void Enqueue(T item)
        {
            // A full queue blocks the caller, which sleeps 1 ms per check until Dequeue advances
            // head.
            while (IsFull())
            {
                Thread.Sleep(1);
            }

            int index = tail % capacity;
            items[index] = item;
            // The item is stored before tail is published, so a reader that sees the new tail
            // through Volatile.Read also sees the item.
            Volatile.Write(ref tail, tail + 1);
        }

        public T Dequeue()
        {
            if (IsEmpty())
            {
                // An empty queue yields default(T), which cannot be told apart from a stored
                // default value.
                return default(T);
            }

            int index = head % capacity;
            T data = items[index];
            head++;
            return data;
        }
    }
}
