namespace RENBEVIO.Utilities
{
    /// <summary>
    /// A generic list that can also hand out a random element.
    /// </summary>
    [System.Serializable]
    public class List<T> : System.Collections.Generic.List<T>
    {
        public List(int capacity) : base(capacity)
        {
        }

        /// <summary>
        /// Any element with equal odds; the list must not be empty.
        /// </summary>
        public T GetRandom()
        {
            return this[UnityEngine.Random.Range(0, Count)];
        }

        /// <summary>
        /// Any element of the array with equal odds; the array must not be empty.
        /// </summary>
        public static E GetRandomElement<E>(E[] array)
        {
            return array[UnityEngine.Random.Range(0, array.Length)];
        }
    }
}
