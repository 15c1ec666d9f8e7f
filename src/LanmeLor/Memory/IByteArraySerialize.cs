namespace LanmeLor.Memory
{
    /// <summary>
    /// Types written to and read from a ByteArrayBuffer; Deserialize must read fields in the order
    /// Serialize wrote them.
    /// </summary>
    public interface IByteArraySerialize
    {
        /// <summary>
        /// Buffer serialize to byte of data structure.
        /// </summary>
        void Serialize(ByteArrayBuffer iData);
        /// <summary>
        /// Buffer Deserialize to object instance.
        /// </summary>
        void Deserialize(ByteArrayBuffer iData);
    }
}
