namespace QuabeLor.DataAccess
{
    /// <summary>
    /// A settable key and value pair, as the installation queries return them.
    /// </summary>
    public class CKeyValue<K, V>
    {
        public K Key { get; set; }
        public V Value { get; set; }
    }
}
