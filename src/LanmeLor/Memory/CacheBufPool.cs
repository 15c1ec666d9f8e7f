using System.Collections.Generic;

namespace LanmeLor.Memory
{
    /// <summary>
    /// Reuses objects: Pop hands out a kept one (or a new one), Push keeps a released one while fewer
    /// than the given count are kept. Safe across threads.
    /// </summary>
    public class CacheBufPool<T> where T : new()
    {
        private readonly Stack<T> mFree = new Stack<T>();
        private readonly int mMaxCount;

        public CacheBufPool(int vMaxCount)
        {
            mMaxCount = vMaxCount;
        }

        public T Pop()
        {
            lock (mFree)
            {
                if (mFree.Count > 0) return mFree.Pop();
            }
            return new T();
        }

        public void Push(T vItem)
        {
            lock (mFree)
            {
                if (mFree.Count < mMaxCount) mFree.Push(vItem);
            }
        }
    }
}
