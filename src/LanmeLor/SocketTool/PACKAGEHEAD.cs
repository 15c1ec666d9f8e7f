using System;

namespace LanmeLor.SocketTool
{
    /// <summary>
    /// Header sent before each network packet; DataLen includes this header.
    /// </summary>
    [Serializable]
    public struct PACKAGEHEAD
    {
        #region "Data Member"

        /// <summary>
        /// Protocol version of the packet.
        /// </summary>
        public UInt16 Version;

        /// <summary>
        /// 包括包头在内的整个网络包的总长度
        /// </summary>
        public UInt32 DataLen;


        /// <summary>
        /// 主命令
        /// </summary>
        public byte MainNo;

        /// <summary>
        /// 子命令
        /// </summary>
        public byte SubNo;


        /// <summary>
        /// 分包传送时是否有压缩
        /// </summary>
        public bool PackCompress;
        /// <summary>
        /// 整个包的唯一ID
        /// </summary>
        public UInt32 SectionID;
        /// <summary>
        /// 当前段位的编号，从0开始
        /// </summary>
        public byte SerialID;

        #endregion
    }


}
