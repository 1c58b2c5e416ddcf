// Stand-in for the UnityScript runtime that Unity ships.
namespace UnityScript.Lang
{
    // A list of objects, indexed from 0.
    public class Array : System.Collections.CollectionBase
    {
        public Array()
        {
        }

        // Holds n empty slots.
        public Array(int n)
        {
            for (int i = 0; i < n; i++)
            {
                InnerList.Add(null);
            }
        }

        public int length
        {
            get { return Count; }
        }

        public object this[int index]
        {
            get { return InnerList[index]; }
            set { InnerList[index] = value; }
        }

        public void Add(object value)
        {
            InnerList.Add(value);
        }

        public void clear()
        {
            Clear();
        }
    }
}
